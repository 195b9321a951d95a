/*
 * Help tip record holding only a text key.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class Tip
    {
        public string TextKey { get; set; }
    }
}
