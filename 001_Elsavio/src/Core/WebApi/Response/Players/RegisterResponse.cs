namespace Elsavio.Core.WebApi.Response.Players
{
    public class RegisterError
    {
        /// <summary>
        /// 名前に NG ワードが含まれている。
        /// </summary>
        public bool IncludingNgWordInName { get; set; }
    }

    /// <summary>
    /// Player/Register (プレイヤー登録) のレスポンス。Error が null なら登録済み。
    /// </summary>
    public class RegisterResponse
    {
        public RegisterError Error { get; set; }
    }
}
