/*
 * Gacha error flags: the entry point was not found, or a lot cannot be drawn.
 */
namespace Elsavio.Core.WebApi.Response.Gacha
{
    public class GachaError
    {
        public bool EntryPointNotFound { get; set; }
        public bool CannotLot { get; set; }
    }
}
