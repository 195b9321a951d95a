/*
 * Reply holding an array of information notices.
 */
namespace Elsavio.Core.WebApi.Response.Information
{
    public class ListResponse
    {
        public Information[] Informations { get; set; }
    }
}
