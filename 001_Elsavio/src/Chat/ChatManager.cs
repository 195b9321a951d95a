/*
 * Builds one WebApiRequester and hands it, with the polling interval, to every chat handler it
 * creates. Global and guild handlers are made once in the constructor and kept as properties.
 * Event handlers are cached per event ID, while private handlers are not cached. Block, unblock
 * and the two list calls pass straight through to the requester.
 */
using System;
using UniRx;
using Elsavio.Core.WebApi.Response.Chat;
using System.Collections.Generic;

namespace Elsavio.Chat
{
    public class ChatManager
    {
        private readonly WebApiRequester _webApiRequester;

        private readonly TimeSpan _pollingInterval;

        public GlobalChatHandler GlobalChatHandler { get; private set; }

        public GuildChatHandler GuildChatHandler { get; private set; }

        public Dictionary<uint, EventChatHandler> EventChatHandler { get; private set; }


        public ChatManager(TimeSpan pollingInterval)
        {
            _webApiRequester = new WebApiRequester();
            _pollingInterval = pollingInterval;

            GlobalChatHandler = new GlobalChatHandler(_webApiRequester, _pollingInterval);
            GuildChatHandler = new GuildChatHandler(_webApiRequester, _pollingInterval);
            EventChatHandler = new Dictionary<uint, EventChatHandler> ();
        }

        public IObservable<PrivateChatListResponse> PrivateChatList()
        {
            return _webApiRequester.PrivateChatList();
        }

        public IObservable<BlockPlayerListResponse> BlockPlayerList()
        {
            return _webApiRequester.BlockPlayerList();
        }

        /// <summary>
        /// Each call returns a new handler, so two calls for player 7 give two distinct objects.
        /// </summary>
        public PrivateChatHandler GetPrivateChatHandler(uint targetPlayerId)
        {
            return new PrivateChatHandler(_webApiRequester, targetPlayerId, _pollingInterval);
        }

        /// <summary>
        /// The first call for an event ID creates and stores the handler; later calls with that ID
        /// return the same instance, and nothing here removes entries.
        /// </summary>
        public EventChatHandler GetEventChatHandler(uint eventId)
        {
            if (this.EventChatHandler.ContainsKey(eventId))
            {
                return this.EventChatHandler[eventId];
            }			
            this.EventChatHandler.Add(eventId, new EventChatHandler(_webApiRequester, eventId, _pollingInterval));
            return this.EventChatHandler[eventId];
        }

        public IObservable<BlockPrivateChatMessageResponse> BlockPrivateChatMessage(uint targetPlayerId)
        {
            return _webApiRequester.BlockPrivateChatMessage(targetPlayerId);
        }

        public IObservable<UnblockPrivateChatMessageResponse> UnblockPrivateChatMessage(uint targetPlayerId)
        {
            return _webApiRequester.UnblockPrivateChatMessage(targetPlayerId);
        }
    }
}
