/*
 * Reply holding an array of rental characters that can be taken.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class GetTakableRentalCharactersResponse
    {
        public RentalCharacter[] RentalPlayerCharacters { get; set; }
    }
}
