/*
 * Wraps the arena event endpoints as static helpers. Each helper builds a small private request
 * object and hands it, with an endpoint path under "ArenaEvent/", to
 * GlobalContainer.WebApiRequester. Read-only queries go through Get, and the state-changing calls
 * (deck change, BP recovery, point receipt) go through Post; every call passes canRetry: true.
 * Each helper returns the shared requester's observable unchanged, so callers choose when to
 * subscribe and how to use the typed response. The request classes hold only the values each
 * endpoint needs, such as EventID, PlayerID or Department.
 */
using System;
using UnityEngine;
using UniRx;
using Elsavio.WebApi;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Event.ArenaEvent;

namespace Elsavio.Event.ArenaEvent
{
    /// <summary>
    /// Inside this class, GlobalContainer.WebApiRequester is the container's requester member, not
    /// this class of the same name.
    /// </summary>
    public class WebApiRequester
    {
        /// <summary>
        /// The private request classes only carry parameters into Get or Post, and a fresh one is
        /// built on every call.
        /// </summary>
        private class IndexRequest
        {
            public uint EventID { get; set; }
        }

        public static IObservable<IndexResponse> Index(uint eventId)
        {
            return GlobalContainer.WebApiRequester.Get<IndexRequest, IndexResponse>
            (
                "ArenaEvent/Index",
                new IndexRequest
                {
                    EventID = eventId
                }, canRetry: true
            );
        }

        private class GetOwnArenaEventStatusRequest
        {
            public uint EventID { get; set; }
        }

        /// <summary>
        /// Shares GetArenaEventPlayerStatusResponse with GetOtherArenaEventStatus; this variant
        /// sends no PlayerID.
        /// </summary>
        public static IObservable<GetArenaEventPlayerStatusResponse> GetOwnArenaEventStatus(uint eventId)
        {
            return GlobalContainer.WebApiRequester.Get<GetOwnArenaEventStatusRequest, GetArenaEventPlayerStatusResponse>
            (
                "ArenaEvent/GetOwnArenaEventStatus",
                new GetOwnArenaEventStatusRequest
                {
                    EventID = eventId
                }, canRetry: true
            );
        }

        private class GetOtherArenaEventStatusRequest
        {
            public uint EventID { get; set; }
            public uint PlayerID { get; set; }
        }

        /// <summary>
        /// PlayerID chooses whose status is fetched; otherwise it matches GetOwnArenaEventStatus.
        /// </summary>
        public static IObservable<GetArenaEventPlayerStatusResponse> GetOtherArenaEventStatus(uint eventId, uint playerId)
        {
            return GlobalContainer.WebApiRequester.Get<GetOtherArenaEventStatusRequest, GetArenaEventPlayerStatusResponse>
            (
                "ArenaEvent/GetOtherArenaEventStatus",
                new GetOtherArenaEventStatusRequest
                {
                    EventID = eventId,
                    PlayerID = playerId
                }, canRetry: true
            );
        }

        private class GetOpponentCandidatesRequest
        {
            public uint EventID { get; set; }
            public byte Department { get; set; }
        }

        public static IObservable<GetOpponentCandidatesResponse> GetOpponentCandidates(uint eventId, byte department)
        {
            return GlobalContainer.WebApiRequester.Get<GetOpponentCandidatesRequest, GetOpponentCandidatesResponse>
            (
                "ArenaEvent/GetOpponentCandidates",
                new GetOpponentCandidatesRequest
                {
                    EventID = eventId,
                    Department = department

                }, canRetry: true
            );
        }

        private class GetHistoriesRequest
        {
            public uint EventID { get; set; }
            public byte Department { get; set; }
        }

        /// <summary>
        /// GetHistories and GetAllHistories take the same parameters and return the same response
        /// type; only the endpoint path differs.
        /// </summary>
        public static IObservable<GetHistoriesResponse> GetHistories(uint eventId, byte department)
        {
            return GlobalContainer.WebApiRequester.Get<GetHistoriesRequest, GetHistoriesResponse>
            (
                "ArenaEvent/GetHistories",
                new GetHistoriesRequest
                {
                    EventID = eventId,
                    Department = department

                }, canRetry: true
            );
        }

        private class GetAllHistoriesRequest
        {
            public uint EventID { get; set; }
            public byte Department { get; set; }
        }

        public static IObservable<GetHistoriesResponse> GetAllHistories(uint eventId, byte department)
        {
            return GlobalContainer.WebApiRequester.Get<GetAllHistoriesRequest, GetHistoriesResponse>
            (
                "ArenaEvent/GetAllHistories",
                new GetAllHistoriesRequest
                {
                    EventID = eventId,
                    Department = department

                }, canRetry: true
            );
        }

        private class ChangeDeckRequest
        {
            public uint EventID { get; set; }
            public byte Department { get; set; }
            public uint[] PlayerCharacterIDs { get; set; }
        }

        /// <summary>
        /// Unlike the other helpers this is an instance method, so callers need a WebApiRequester
        /// object. The character ID array is passed on exactly as given.
        /// </summary>
        public IObservable<ChangeDeckResponse> ChangeDeck(uint eventId, byte department, uint[] playerCharacterIds)
        {
            return GlobalContainer.WebApiRequester.Post<ChangeDeckRequest, ChangeDeckResponse>
            (
                "ArenaEvent/ChangeDeck",
                new ChangeDeckRequest
                {
                    EventID = eventId,
                    Department = department,
                    PlayerCharacterIDs = playerCharacterIds

                }, canRetry: true
            );
        }

        private class RecoverArenaEventBPRequest
        {
            public uint EventID { get; set; }
        }

        /// <summary>
        /// Sent as Post because it changes state. EventArenaRecoverModal calls this and reads
        /// PlayerStatus and ArenaEventPlayer from the response.
        /// </summary>
        public static IObservable<RecoverArenaEventBPResponse> RecoverArenaEventBPResponse(uint eventId)
        {
            return GlobalContainer.WebApiRequester.Post<RecoverArenaEventBPRequest, RecoverArenaEventBPResponse>
            (
                "ArenaEvent/RecoverArenaEventBP",
                new RecoverArenaEventBPRequest
                {
                    EventID = eventId
                }, canRetry: true
            );
        }

        private class ReceivePointRequest
        {
            public uint EventID { get; set; }
        }

        /// <summary>
        /// Sent as Post with EventID as its only parameter.
        /// </summary>
        public static IObservable<ReceivePointResponse> ReceivePoint(uint eventId)
        {
            return GlobalContainer.WebApiRequester.Post<ReceivePointRequest, ReceivePointResponse>
            (
                "ArenaEvent/ReceivePoint",
                new ReceivePointRequest
                {
                    EventID = eventId
                }, canRetry: true
            );
        }
    }
}
