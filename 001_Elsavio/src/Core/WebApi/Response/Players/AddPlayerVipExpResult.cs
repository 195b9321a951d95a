namespace Elsavio.Core.WebApi.Response.Players
{
    /// <summary>
    /// VIP 経験値を得た結果の表示文 (テキストキーとその引数)。
    /// </summary>
    public class AddPlayerVipExpResult
    {
        public uint Param { get; set; }
        public string TextKey { get; set; }
    }
}
