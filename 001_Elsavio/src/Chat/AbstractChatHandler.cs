/*
 * Keeps one list of chat messages, filled by loaders that subclasses supply, with no duplicate IDs
 * and sorted by time, and sends the whole list to subscribers after each successful load. Polling
 * makes one load, and each later timer value triggers another load, which subscribes to the timer
 * again. Loading older messages uses the oldest entry in the list as its cursor, so it needs a
 * filled list. Clear completes the current subject and replaces it, so subscribers must call
 * GetOnLoadChatMessages again afterwards.
 */
using System;
using System.Collections.Generic;
using UniLinq;
using Elsavio.Core.WebApi.Response.Chat;
using UniRx;

namespace Elsavio.Chat
{
    public abstract class AbstractChatHandler : IChatHandler
    {
        protected readonly WebApiRequester _webApiRequester;
        private readonly TimeSpan _pollingInterval;

        protected abstract IObservable<ChatMessageListResponse> _loadChatMessages();
        protected abstract IObservable<ChatMessageListResponse> _loadOldChatMessages(uint maxCreatedAt, uint maxId);
        protected abstract IObservable<PostChatMessageResponse> _postChatMessage(string message);

        /// <summary>
        /// Sorted by CreatedAt, then by ID, so the first entry is the oldest. Subscribers get this
        /// same list instance, so its contents change after they receive it.
        /// </summary>
        private readonly List<ChatMessage> _chatMessages = new List<ChatMessage>();
        /// <summary>
        /// Not readonly because Clear swaps in a new subject.
        /// </summary>
        private Subject<List<ChatMessage>> _onLoadChatMessages = new Subject<List<ChatMessage>>();
        public AbstractChatHandler(WebApiRequester webApiRequester, TimeSpan pollingInterval)
        {
            _webApiRequester = webApiRequester;
            _pollingInterval = pollingInterval;
        }

        public void Clear()
        {
            _onLoadChatMessages.OnCompleted();
            _onLoadChatMessages = new Subject<List<ChatMessage>>();
            _chatMessages.Clear();
        }

        public IObservable<List<ChatMessage>> GetOnLoadChatMessages()
        {
            return _onLoadChatMessages.AsObservable();
        }

        public IObservable<Unit> StartPolling(Func<TimeSpan, IObservable<long>> timer)
        {
            // The first load starts right away, when this method is called, not when the result is
            // subscribed.
            return _loadChatMessagesAndPolling(timer(_pollingInterval));
        }

        public IObservable<Unit> _polling(IObservable<long> timer)
        {
            // Each timer value starts a load, which after succeeding or failing subscribes to the
            // timer again.
            return timer.SelectMany(_ => _loadChatMessagesAndPolling(timer));
        }

        private IObservable<Unit> _loadChatMessagesAndPolling(IObservable<long> timer)
        {
            var onLoadChatMessages = new Subject<ChatMessageListResponse>();
            // Load errors are swallowed. A failed load is passed on as null, so polling still
            // continues after it.
            _loadChatMessages().Subscribe(res => { onLoadChatMessages.OnNext(res); }, ex => { onLoadChatMessages.OnNext(null); onLoadChatMessages.OnCompleted(); }, () => { onLoadChatMessages.OnCompleted(); });
            // A null marker skips the list update but still reaches SelectMany, so the next poll
            // is set up. Select hides the nested values behind Unit.
            return onLoadChatMessages.AsObservable()
                .Do(res => { if (res != null) _onReloadChatMessageList(res); })
                .SelectMany(_ => _polling(timer))
                .Select(_ => Unit.Default);
        }

        public void LoadChatMessages()
        {
            // A one-off load with no error handler. A response whose Error is set leaves the list
            // unchanged.
            _loadChatMessages()
                .Subscribe(_onReloadChatMessageList);
        }

        protected void _onReloadChatMessageList(ChatMessageListResponse listResponse)
        {
            if (listResponse.Error == null)
            {
                _addChatMessages(listResponse.Messages);
                _onLoadChatMessages.OnNext(_chatMessages);
            }
        }

        public void LoadOldChatMessages()
        {
            // Because of the sort order, this is the oldest message. If the list is empty, no
            // request is sent.
            var oldestChatMessage = _chatMessages.FirstOrDefault();
            if (oldestChatMessage != null)
            {
                _loadOldChatMessages(oldestChatMessage.CreatedAt, oldestChatMessage.ID)
                    .Subscribe(_onLoadOldChatMessages);
            }
        }

        protected void _onLoadOldChatMessages(ChatMessageListResponse listResponse)
        {
            if (listResponse.Error == null)
            {
                _addChatMessages(listResponse.Messages);
                _onLoadChatMessages.OnNext(_chatMessages);
            }
        }

        private void _addChatMessages(ChatMessage[] chatMessages)
        {
            // When IDs clash, the message already in the list wins over the incoming one. For
            // example, with a list [ID 5] and incoming [ID 5, ID 3 with an earlier CreatedAt], the
            // result is [3, 5], and the kept 5 is the old object.
            var map = new Dictionary<uint, ChatMessage>();
            for (var i = 0; i < _chatMessages.Count; i++)
            {
                var chatMessage = _chatMessages[i];
                if (!map.ContainsKey(chatMessage.ID))
                    map.Add(chatMessage.ID, chatMessage);
            }
            for (var i = 0; i < chatMessages.Length; i++)
            {
                var chatMessage = chatMessages[i];
                if (!map.ContainsKey(chatMessage.ID))
                    map.Add(chatMessage.ID, chatMessage);
            }

            _chatMessages.Clear();
            // ThenBy on ID keeps the order fixed when messages share a CreatedAt.
            _chatMessages.AddRange(map.Values.OrderBy(cm => cm.CreatedAt).ThenBy(cm => cm.ID));
        }

        public IObservable<PostChatMessageResponse> PostChatMessage(string message)
        {
            return _postChatMessage(message)
                .Do(response =>
                {
                    // The flags are checked in this order, and the first one set decides the
                    // exception. If none is set, a plain Exception is thrown. Because the throw
                    // happens inside Do, it reaches subscribers as OnError.
                    if (response.Error != null)
                    {
                        if (response.Error.Limited)
                            throw new LimitedException();
                        if (response.Error.NoAuthority)
                            throw new NoAuthorityException();
                        if (response.Error.InvalidMessage)
                            throw new InvalidMessageException();
                        if (response.Error.HasGarbledCharacters)
                            throw new HasGarbledCharactersException();
                        if (response.Error.Blocked)
                            throw new BlockedException();
                        throw new Exception();
                    }
                });
        }
    }
}
