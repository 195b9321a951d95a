/*
 * One localized text entry: a key and its text.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class DynamicText
    {
        public string Key { get; set; }
        public string Text { get; set; }
    }
}
