/*
 * Reports why a name change was refused: an NG word in it.
 */
namespace Elsavio.Core.WebApi.Response.Players
{
    public class ChangeNameError
    {
        public bool IncludingNgWordInName { get; set; }
    }
}
