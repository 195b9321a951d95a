namespace Elsavio.Core.WebApi.Response.Master
{
    public class Tip
    {
    }
}
