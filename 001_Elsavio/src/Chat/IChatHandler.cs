using System;
using System.Collections.Generic;
using Elsavio.Core.WebApi.Response.Chat;
using UniRx;

namespace Elsavio.Chat
{
    /// <summary>
    /// One chat room (guild, world, event or private) as the chat view uses it.
    /// </summary>
    public interface IChatHandler
    {
        IObservable<List<ChatMessage>> GetOnLoadChatMessages();
        IObservable<Unit> StartPolling(Func<TimeSpan, IObservable<long>> timer);
        void LoadChatMessages();
        IObservable<PostChatMessageResponse> PostChatMessage(string message);
        void Clear();
    }
}
