/*
 * Supplies AbstractChatHandler's load, load-older and post hooks by calling the matching
 * WebApiRequester event methods with the event ID fixed at construction.
 */
using UniRx;
using System;
using Elsavio.Core.WebApi.Response.Chat;

namespace Elsavio.Chat
{
    public class EventChatHandler : AbstractChatHandler
    {
        private uint _eventId;

        public EventChatHandler(WebApiRequester webApiRequester, uint eventId, TimeSpan pollingInterval) : base (webApiRequester, pollingInterval) {
            _eventId = eventId;
        }

        protected override IObservable<ChatMessageListResponse> _loadChatMessages()
        {
            return _webApiRequester.EventChatMessageList(_eventId);
        }

        /// <summary>
        /// maxCreatedAt and maxId are forwarded unchanged, together with the stored event ID.
        /// </summary>
        protected override IObservable<ChatMessageListResponse> _loadOldChatMessages(uint maxCreatedAt, uint maxId)
        {
            return _webApiRequester.OldEventlChatMessageList(_eventId, maxCreatedAt, maxId);
        }

        protected override IObservable<PostChatMessageResponse> _postChatMessage(string message)
        {
            return _webApiRequester.PostEventChatMessage(_eventId, message);
        }
    }
}
