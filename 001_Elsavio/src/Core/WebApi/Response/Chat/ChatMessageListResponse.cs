/*
 * Chat response shapes for message lists, private chat lists, posting, confirming, blocking and
 * unblocking. Most responses carry a ChatError whose six bool flags are independent and start
 * false. Messages and private chat entries identify the other side with OtherPlayerStatus, which
 * stays null until assigned.
 */
namespace Elsavio.Core.WebApi.Response.Chat {
	public class BlockPlayerListResponse {
		public BlockPlayerListResponse() {
		}
		public OtherPlayerStatus[] BlockPlayers {
			get; set;
		}	
	}
	
	public class BlockPrivateChatMessageResponse {
		public BlockPrivateChatMessageResponse() {
		}
		public ChatError Error {
			get; set;
		}	
	}
	
	public class ChatError {
		public ChatError() {
		}
		public bool Limited {
			get; set;
		}	
		public bool NoAuthority {
			get; set;
		}
		public bool InvalidMessage {
			get; set;
		}
		public bool HasGarbledCharacters {
			get; set;
		}
		public bool Blocked {
			get; set;
		}
		public bool BlockUpperLimit {
			get; set;
		}
	}
	
	public class ChatMessage {
		public ChatMessage() {
		}
		public uint ID {
			get; set;
		}
		public string Message {
			get; set;
		}
		public uint CreatedAt {
			get; set;
		}
		public OtherPlayerStatus Player {
			get; set;
		}
	}
	
	public class ChatMessageListResponse {
		public ChatMessageListResponse() {
		}
		public ChatError Error {
			get; set;
		}
		public ChatMessage[] Messages {
			get; set;
		}
	}
	
	public class ConfirmMessagesResponse {
		public ConfirmMessagesResponse() {
		}
		public ChatError Error {
			get; set;
		}
		public ChatMessage[] Messages {
			get; set;
		}
		/// <summary>
		/// Same uint type as ChatMessage.CreatedAt, and a plain uint rather than a nullable one, so
		/// it is 0 when unset.
		/// </summary>
		public uint LastConfirmedAt {
			get; set;
		}
	}
	
	public class PostChatMessageResponse {
		public PostChatMessageResponse() {
		}
		public ChatError Error {
			get; set;
		}
	}
	
	/// <summary>
	/// Pairs the other player with a single ChatMessage rather than an array.
	/// </summary>
	public class PrivateChat {
		public PrivateChat() {
		}
		public OtherPlayerStatus Player {
			get; set;
		}
		public uint LastGroupChatMessagedAt {
			get; set;
		}
		public ChatMessage ChatMessage {
			get; set;
		}
	}
	
	public class PrivateChatListResponse {
		public PrivateChatListResponse() {
		}
		public PrivateChat[] PrivateChats {
			get; set;
		}
	}
	
	public class UnblockPrivateChatMessageResponse {
		public UnblockPrivateChatMessageResponse() {
		}
		public ChatError Error {
			get; set;
		}
	}
		
}
