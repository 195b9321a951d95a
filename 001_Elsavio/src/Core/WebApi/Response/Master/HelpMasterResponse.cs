/*
 * Help master payload: help categories and tips under one MasterVersion.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class HelpMasterResponse : IMasterResponse
    {
        public string MasterVersion { get; set; }
        public HelpCategory[] HelpCategories { get; set; }
        public Tip[] Tips { get; set; }
    }
}
