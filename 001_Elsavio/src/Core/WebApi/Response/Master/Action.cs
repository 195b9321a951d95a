namespace Elsavio.Core.WebApi.Response.Master
{
    public class Action
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
    }
}
