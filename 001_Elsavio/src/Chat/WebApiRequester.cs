/*
 * Builds the request body for each chat endpoint and returns the observable from the shared
 * GlobalContainer.WebApiRequester. Reads go through Get, while posting, blocking and unblocking go
 * through Post. Each of the four channel kinds has a list, an older-list and a post method, called
 * by the matching handler class. Channel scope travels in the body: private calls add
 * TargetPlayerID and event calls add EventID, while global and guild calls send neither. The class
 * has no fields, so one instance can serve every handler, as ChatManager does.
 */
using Elsavio.Core.WebApi.Request;
using Elsavio.Core.WebApi.Response.Chat;
using UniRx;

namespace Elsavio.Chat
{
    /// <summary>
    /// Thin layer over GlobalContainer.WebApiRequester that maps each chat action to a path string
    /// and a request body. Every call passes canRetry: true, so adding an endpoint
    /// should keep that flag unless a different behaviour is intended.
    /// </summary>
    public class WebApiRequester
    {
        public WebApiRequester()
        {
        }

        /// <summary>
        /// Body holds only Message; this request does not say which guild.
        /// </summary>
        public IObservable<PostChatMessageResponse> PostGuildChatMessage(string message)
        {
            return GlobalContainer.WebApiRequester.Post<PostChatMessageRequest, PostChatMessageResponse>(
                "Chat/PostGuildChatMessage",
                new PostChatMessageRequest {
                    Message = message
                },
                canRetry: true
            );
        }

        /// <summary>
        /// No body: uses the Get overload with a single type argument, unlike the older-list read
        /// that sends bounds.
        /// </summary>
        public IObservable<ChatMessageListResponse> GuildChatMessageList()
        {			
            return GlobalContainer.WebApiRequester.Get<ChatMessageListResponse> (
                "Chat/GuildChatMessageList",
                canRetry: true
            );
        }

        /// <summary>
        /// MaxCreatedAt and MaxID come straight from the caller; the same request class serves the
        /// global older list.
        /// </summary>
        public IObservable<ChatMessageListResponse> OldGuildChatMessageList(uint maxCreatedAt, uint maxId)
        {
            return GlobalContainer.WebApiRequester.Get<OldChatMessageListRequest, ChatMessageListResponse> (
                "Chat/OldGuildChatMessageList",
                new OldChatMessageListRequest {
                    MaxCreatedAt = maxCreatedAt, 
                    MaxID = maxId
                },
                canRetry: true
            );
        }

        /// <summary>
        /// Same body type as the guild post; only the path differs.
        /// </summary>
        public IObservable<PostChatMessageResponse> PostGlobalChatMessage(string message)
        {
            return GlobalContainer.WebApiRequester.Post<PostChatMessageRequest, PostChatMessageResponse>(
                "Chat/PostGlobalChatMessage", 
                new PostChatMessageRequest {
                    Message = message
                },
                canRetry: true
            );
        }

        /// <summary>
        /// Bodiless read, like the guild list.
        /// </summary>
        public IObservable<ChatMessageListResponse> GlobalChatMessageList()
        {
            return GlobalContainer.WebApiRequester.Get<ChatMessageListResponse> (
                "Chat/GlobalChatMessageList",
                canRetry: true
            );
        }

        /// <summary>
        /// Same OldChatMessageListRequest shape as the guild version; only the path changes.
        /// </summary>
        public IObservable<ChatMessageListResponse> OldGlobalChatMessageList(uint maxCreatedAt, uint maxId)
        {
            return GlobalContainer.WebApiRequester.Get<OldChatMessageListRequest, ChatMessageListResponse> (
                "Chat/OldGlobalChatMessageList",
                new OldChatMessageListRequest {
                    MaxCreatedAt = maxCreatedAt,
                    MaxID = maxId
                },
                canRetry: true
            );
        }

        /// <summary>
        /// PostPrivateChatMessageRequest carries TargetPlayerID beside Message.
        /// </summary>
        public IObservable<PostChatMessageResponse> PostPrivateChatMessage(uint targetPlayerId, string message)
        {
            return GlobalContainer.WebApiRequester.Post<PostPrivateChatMessageRequest, PostChatMessageResponse>(
                "Chat/PostPrivateChatMessage",
                new PostPrivateChatMessageRequest {
                    TargetPlayerID = targetPlayerId,
                    Message = message
                },
                canRetry: true
            );
        }

        /// <summary>
        /// Sends the target player ID as the body of a Get; the response is the same
        /// ChatMessageListResponse the other channels use.
        /// </summary>
        public IObservable<ChatMessageListResponse> PrivateChatMessageList(uint targetPlayerId)
        {
            return 
                GlobalContainer.WebApiRequester.Get<PrivateChatMessageListRequest, ChatMessageListResponse> (
                    "Chat/PrivateChatMessageList",
                    new PrivateChatMessageListRequest {
                        TargetPlayerID = targetPlayerId
                    },
                    canRetry: true
                );
        }

        /// <summary>
        /// Target player plus both bounds, in OldPrivateChatMessageListRequest.
        /// </summary>
        public IObservable<ChatMessageListResponse> OldPrivateChatMessageList(uint targetPlayerId, uint maxCreatedAt, uint maxId)
        {
            return 
                GlobalContainer.WebApiRequester.Get<OldPrivateChatMessageListRequest, ChatMessageListResponse> (
                    "Chat/OldPrivateChatMessageList",
                    new OldPrivateChatMessageListRequest {
                        TargetPlayerID = targetPlayerId, 
                        MaxCreatedAt = maxCreatedAt,
                        MaxID = maxId
                    },
                    canRetry: true
                );
        }

        /// <summary>
        /// Event post carries EventID beside the message text.
        /// </summary>
        public IObservable<PostChatMessageResponse> PostEventChatMessage(uint eventId, string message)
        {
            return GlobalContainer.WebApiRequester.Post<PostEventChatMessageRequest, PostChatMessageResponse>(
                "Chat/PostEventChatMessage",
                new PostEventChatMessageRequest {
                    EventID = eventId,
                    Message = message
                },
                canRetry: true
            );
        }

        /// <summary>
        /// Event list read with EventID as the only field.
        /// </summary>
        public IObservable<ChatMessageListResponse> EventChatMessageList(uint eventId)
        {
            return 
                GlobalContainer.WebApiRequester.Get<EventChatMessageListRequest, ChatMessageListResponse> (
                    "Chat/EventChatMessageList",
                    new EventChatMessageListRequest {
                        EventID = eventId
                    },
                    canRetry: true
                );
        }

        /// <summary>
        /// Sends EventID with both bounds in OldEventChatMessageRequest.
        /// </summary>
        public IObservable<ChatMessageListResponse> OldEventlChatMessageList(uint eventId, uint maxCreatedAt, uint maxId)
        {
            return 
                GlobalContainer.WebApiRequester.Get<OldEventChatMessageRequest, ChatMessageListResponse> (
                    "Chat/OldEventlChatMessageList",
                    new OldEventChatMessageRequest {
                        EventID = eventId, 
                        MaxCreatedAt = maxCreatedAt,
                        MaxID = maxId
                    },
                    canRetry: true
                );
        }

        /// <summary>
        /// Block and unblock share BlockOrUnblockPrivateChatMessageRequest and differ only in path
        /// and response type, so a change to that body class affects both.
        /// </summary>
        public IObservable<BlockPrivateChatMessageResponse> BlockPrivateChatMessage(uint targetPlayerId)
        {
            return GlobalContainer.WebApiRequester.Post<BlockOrUnblockPrivateChatMessageRequest, BlockPrivateChatMessageResponse> (
                "Chat/BlockPrivateChatMessage",
                new BlockOrUnblockPrivateChatMessageRequest {
                    TargetPlayerID = targetPlayerId
                },
                canRetry: true
            );
        }

        public IObservable<UnblockPrivateChatMessageResponse> UnblockPrivateChatMessage(uint targetPlayerId)
        {
            return GlobalContainer.WebApiRequester.Post<BlockOrUnblockPrivateChatMessageRequest, UnblockPrivateChatMessageResponse> (
                "Chat/UnblockPrivateChatMessage",
                new BlockOrUnblockPrivateChatMessageRequest {
                    TargetPlayerID = targetPlayerId
                },
                canRetry: true
            );
        }

        /// <summary>
        /// Bodiless reads for the private conversation list and the block list, reached through
        /// ChatManager.
        /// </summary>
        public IObservable<PrivateChatListResponse> PrivateChatList()
        {
            return GlobalContainer.WebApiRequester.Get<PrivateChatListResponse> (
                "Chat/PrivateChatList",
                canRetry: true
            );
        }

        public IObservable<BlockPlayerListResponse> BlockPlayerList()
        {
            return GlobalContainer.WebApiRequester.Get<BlockPlayerListResponse> (
                "Chat/BlockPlayerList",
                canRetry: true
            );
        }
        #region Request

        /// <summary>
        /// Private nested body types that only this class can use; each property is one value the
        /// method above fills in from its arguments.
        /// </summary>
        class PostChatMessageRequest
        {
            public string Message { get; set; }
        }

        /// <summary>
        /// Shared by the guild and global older-list calls.
        /// </summary>
        class OldChatMessageListRequest
        {
            public uint MaxCreatedAt { get; set; }
            public uint MaxID { get; set; }
        }

        class PostPrivateChatMessageRequest
        {
            public uint TargetPlayerID { get; set; }
            public string Message { get; set; }
        }

        class PrivateChatMessageListRequest
        {
            public uint TargetPlayerID { get; set; }
        }

        /// <summary>
        /// Names the conversation by TargetPlayerID and adds the same two bounds as
        /// OldChatMessageListRequest.
        /// </summary>
        class OldPrivateChatMessageListRequest
        {
            public uint TargetPlayerID { get; set; }
            public uint MaxCreatedAt { get; set; }
            public uint MaxID { get; set; }
        }

        class PostEventChatMessageRequest
        {
            public uint EventID { get; set; }
            public string Message { get; set; }
        }

        class EventChatMessageListRequest
        {
            public uint EventID { get; set; }
        }

        class OldEventChatMessageRequest
        {
            public uint EventID { get; set; }
            public uint MaxCreatedAt { get; set; }
            public uint MaxID { get; set; }
        }

        class BlockOrUnblockPrivateChatMessageRequest
        {
            public uint TargetPlayerID { get; set; }
        }

        #endregion
    }
}
