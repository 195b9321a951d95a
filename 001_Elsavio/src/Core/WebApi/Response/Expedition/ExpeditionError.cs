/*
 * Expedition error flags; the single flag reports that a reset cannot be done.
 */
namespace Elsavio.Core.WebApi.Response.Expedition
{
    public class ExpeditionError
    {
        public bool CannotReset { get; set; }
    }
}
