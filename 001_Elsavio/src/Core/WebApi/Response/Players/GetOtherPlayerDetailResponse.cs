namespace Elsavio.Core.WebApi.Response.Players
{
    /// <summary>
    /// 他のプレイヤーの詳細。
    /// </summary>
    public class GetOtherPlayerDetailResponse
    {
        public bool BlockGroupChatMessage { get; set; }
        public OtherPlayerStatus PlayerStatus { get; set; }
        // Guild: the player's guild (null without one) and arena deck.
        public Guild.Guild Guild { get; set; }
        public Arena.PlayerArena PlayerArena { get; set; }
    }
}
