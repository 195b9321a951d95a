/*
 * Text master payload holding dynamic text entries under one MasterVersion.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class TextMasterResponse : IMasterResponse
    {
        public string MasterVersion { get; set; }
        public DynamicText[] DynamicTexts { get; set; }
    }
}
