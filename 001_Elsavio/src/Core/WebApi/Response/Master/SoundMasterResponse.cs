/*
 * Sound master payload holding sound records under one MasterVersion.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class SoundMasterResponse : IMasterResponse
    {
        public string MasterVersion { get; set; }
        public Sound[] Sounds { get; set; }
    }
}
