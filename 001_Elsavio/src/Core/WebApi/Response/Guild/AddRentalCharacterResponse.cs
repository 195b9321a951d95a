/*
 * Reply to adding a rental character: error flags and the player character involved.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class AddRentalCharacterResponse
    {
        public GuildError         Error           { get; set; }
        public PlayerCharacter   PlayerCharacter { get; set; }
    }
}
