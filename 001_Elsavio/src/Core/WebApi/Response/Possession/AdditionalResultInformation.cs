/*
 * Nests an AddPlayerExpResult so acquisition responses can report the experience change they
 * caused.
 */
namespace Elsavio.Core.WebApi.Response.Possession
{
    /// <summary>
    /// 獲得に伴って起きたこと (プレイヤー経験値の加算結果)。
    /// </summary>
    public class AdditionalResultInformation
    {
        public Players.AddPlayerExpResult AddPlayerExpResult { get; set; }
    }
}
