/*
 * Reply to removing a rental character: error flags, an array of player characters, and rewards
 * split into a fixed part and a rental part.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class RemoveRentalCharacterResponse
    {
        public GuildError         Error            { get; set; }
        public PlayerCharacter[]  PlayerCharacters { get; set; }
		public Elsavio.Core.WebApi.Response.Possession.PossessionObject[]   FixedRewards      { get; set; }
		public Elsavio.Core.WebApi.Response.Possession.PossessionObject[]   RentalRewards      { get; set; }
    }
}
