/*
 * Maps AbstractChatHandler's load, load-older and post hooks onto the guild endpoints; no guild ID
 * is stored or sent, so requests carry only the message or the two bounds.
 */
using UniRx;
using System;
using Elsavio.Core.WebApi.Response.Chat;

namespace Elsavio.Chat
{
    public class GuildChatHandler : AbstractChatHandler
    {
        public GuildChatHandler(WebApiRequester webApiRequester, TimeSpan pollingInterval) : base (webApiRequester, pollingInterval) {
        }

        protected override IObservable<ChatMessageListResponse> _loadChatMessages()
        {
            return _webApiRequester.GuildChatMessageList();
        }

        protected override IObservable<ChatMessageListResponse> _loadOldChatMessages(uint maxCreatedAt, uint maxId)
        {
            return _webApiRequester.OldGuildChatMessageList(maxCreatedAt, maxId);
        }

        /// <summary>
        /// Sends only the message text.
        /// </summary>
        protected override IObservable<PostChatMessageResponse> _postChatMessage(string message)
        {
            return _webApiRequester.PostGuildChatMessage(message);
        }
    }
}
