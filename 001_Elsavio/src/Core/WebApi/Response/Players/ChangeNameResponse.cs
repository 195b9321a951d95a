/*
 * Carries the server's answer to a name change: only its error.
 */
namespace Elsavio.Core.WebApi.Response.Players
{
    /// <summary>
    /// 名前変更の結果。Error は拒否されたときだけ入る。
    /// </summary>
    public class ChangeNameResponse
    {
        public ChangeNameError Error { get; set; }
    }
}
