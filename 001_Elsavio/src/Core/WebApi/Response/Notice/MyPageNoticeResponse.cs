/*
 * Badge state for the my page: bools for free gacha, shop and two kinds of raid boss discovery;
 * unread markers for the normal and beginner guild chats as string arrays and for private chat as
 * a bool; and the active event notices.
 */
using Elsavio.Core.WebApi.Response.Event;

namespace Elsavio.Core.WebApi.Response.Notice
{
    /// <summary>
    /// 画面のバッジに出す知らせ (無料ガチャ、ショップ、討伐ボス、未読チャット) と開催中のイベント。
    /// </summary>
    public class MyPageNoticeResponse
    {
        public bool CanLotFreeGacha { get; set; }
        public bool HasShopNotice { get; set; }
        public bool HasSpecialRaidBossDiscoveryNotice { get; set; }
        public bool HasNormalRaidBossDiscoveryNotice { get; set; }
        /// <summary>
        /// The guild chat markers are string arrays rather than bools, so an empty or null array
        /// stands for nothing unread.
        /// </summary>
        public string[] UnreadNormalGuildChatNotice { get; set; }
        public string[] UnreadBegginerGuildChatNotice { get; set; }
        public bool UnreadPrivateChatNotice { get; set; }
        public EventNotice[] EventNotices { get; set; }
    }
}
