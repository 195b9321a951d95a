/*
 * Every load, load-older and post call includes the target player ID given at construction, so
 * each instance covers one conversation partner.
 */
using UniRx;
using System;
using Elsavio.Core.WebApi.Response.Chat;

namespace Elsavio.Chat
{
	public class PrivateChatHandler : AbstractChatHandler
	{
		/// <summary>
		/// Set once in the constructor and passed to all three WebApiRequester calls.
		/// </summary>
		private uint _targetPlayerId;

		public PrivateChatHandler(WebApiRequester webApiRequester, uint targetPlayerId, TimeSpan pollingInterval) : base (webApiRequester, pollingInterval) {
			_targetPlayerId = targetPlayerId;
		}

		protected override IObservable<ChatMessageListResponse> _loadChatMessages()
		{
			return _webApiRequester.PrivateChatMessageList (_targetPlayerId);
		}

		protected override IObservable<ChatMessageListResponse> _loadOldChatMessages(uint maxCreatedAt, uint maxId)
		{
			return _webApiRequester.OldPrivateChatMessageList (_targetPlayerId, maxCreatedAt, maxId);
		}

		protected override IObservable<PostChatMessageResponse> _postChatMessage(string message)
		{
			return _webApiRequester.PostPrivateChatMessage (_targetPlayerId, message);
		}
	}
}
