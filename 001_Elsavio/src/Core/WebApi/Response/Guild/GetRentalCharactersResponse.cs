/*
 * Reply holding error flags and an array of the guild's rental characters.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class GetRentalCharactersResponse
    {
        public GuildError        Error             { get; set; }
        public RentalCharacter[] RentalCharacters  { get; set; }
    }
}
