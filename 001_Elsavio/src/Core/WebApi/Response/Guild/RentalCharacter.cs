/*
 * A rental character entry: its byte No, the player's name, the player character and a uint
 * CreatedAt time.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
    public class RentalCharacter
    {
        public byte            No             { get; set; }
        public string          PlayerName     { get; set; }
        public PlayerCharacter PlayerCharacter{ get; set; }
        public uint            CreatedAt      { get; set; }
    }
}
