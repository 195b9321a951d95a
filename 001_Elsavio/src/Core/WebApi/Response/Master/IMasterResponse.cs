namespace Elsavio.Core.WebApi.Response.Master
{
    /// <summary>
    /// マスタのレスポンス。ローカルキャッシュはこの MasterVersion で引き当てる。
    /// </summary>
    public interface IMasterResponse
    {
        string MasterVersion { get; }
    }
}
