namespace Elsavio.Core.WebApi.Response.Players
{
    /// <summary>
    /// 他のプレイヤーの詳細。
    /// </summary>
    public class GetOtherPlayerDetailResponse
    {
        public bool BlockGroupChatMessage { get; set; }
        public OtherPlayerStatus PlayerStatus { get; set; }
    }
}
