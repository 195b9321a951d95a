/*
 * Help entry holding text keys for its title and body, not the text itself.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    /// <summary>
    /// ヘルプの項目: 見出しと本文の文言キー。
    /// </summary>
    public class HelpCategory
    {
        public string TitleTextKey { get; set; }
        public string BodyTextKey { get; set; }
    }
}
