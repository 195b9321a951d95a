/*
 * Fills AbstractChatHandler's three hooks with WebApiRequester's global endpoints, which take no
 * channel identifier, so this class keeps no state of its own.
 */
using UniRx;
using System;
using Elsavio.Core.WebApi.Response.Chat;

namespace Elsavio.Chat
{
    public class GlobalChatHandler : AbstractChatHandler
    {
        public GlobalChatHandler(WebApiRequester webApiRequester, TimeSpan pollingInterval) : base (webApiRequester, pollingInterval) {
        }

        protected override IObservable<ChatMessageListResponse> _loadChatMessages()
        {
            return _webApiRequester.GlobalChatMessageList();
        }

        /// <summary>
        /// Both bounds are forwarded as they are, with nothing added.
        /// </summary>
        protected override IObservable<ChatMessageListResponse> _loadOldChatMessages(uint maxCreatedAt, uint maxId)
        {
            return _webApiRequester.OldGlobalChatMessageList(maxCreatedAt, maxId);
        }

        protected override IObservable<PostChatMessageResponse> _postChatMessage(string message)
        {
            return _webApiRequester.PostGlobalChatMessage(message);
        }
    }
}
