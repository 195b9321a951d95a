/*
 * Holds fixed chat limits: a minimum message length, per-request caps of 50 for guild, group,
 * private and event chat, a 30-day reading window for older messages, a block-list cap of 30, and
 * a push notification text key.
 */
using System;

namespace Elsavio.Core.Game.Chat
{
    public class Constant
    {
		public const byte MIN_MESSAGE_LENGTH = 1;
		/// <summary>
		/// Chat group IDs from 10000 upward are the private-chat range.
		/// </summary>
		public const uint MIN_PRIVATE_CHAT_GROUP_ID = 10000;
		public const ushort MAX_GUILD_CHAT_MESSAGE_NUM_PER_REQUEST = 50;
		public const ushort MAX_GROUP_CHAT_MESSAGE_NUM_PER_REQUEST = 50;
		public static readonly TimeSpan GUILD_CHAT_MESSAGE_READING_PERIOD_SPAN = TimeSpan.FromDays(30); // 30日
		public static readonly TimeSpan GROUP_CHAT_MESSAGE_READING_PERIOD_SPAN = TimeSpan.FromDays(30); // 30日
		public const ushort MAX_PRIVATE_CHAT_NUM_PER_REQUEST = 50;
		public const ushort MAX_EVENT_CHAT_MESSAGE_NUM_PER_REQUEST = 50;
		public static readonly TimeSpan EVNET_CHAT_MESSAGE_READING_PERIOD_SPAN = TimeSpan.FromDays(30); // 30日
		public const uint MAX_PRIVATE_CHAT_BLOCK_NUM = 30;
		public const string PUSH_NOTIFICATION_PRIVATECHAT_RECEIVED_TEXT_KEY = "PushNotification.PrivateChat.Received";
	}
}
