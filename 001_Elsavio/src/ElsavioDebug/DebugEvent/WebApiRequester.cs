/*
 * Drives debug actions for two kinds of event and splits them by route. "HanbokoEventDebug/" calls
 * return HanbokoEventDebugResponse, and "ArenaEventDebug/" calls return ArenaEventDebugResponse.
 * Methods with arguments fill a private request object and use the two-type Post overload. Methods
 * without arguments use the single-type overload and pass only the endpoint. Nothing is stored
 * here, and no order between the calls is enforced, so any sequencing is left to the caller and
 * the server.
 */
using UniRx;
using Elsavio;
using Elsavio.WebApi;
using Elsavio.Core.WebApi.Response.Debug;

namespace ElsavioDebug.DebugEvent
{
	public class WebApiRequester
	{
		//伴虎イベント用　ギルド配賦
		private class HanbokoEvnetGuildAllocationRequest {
			/// <summary>
			/// The event ID is the only value sent. It names the event whose guild allocation the
			/// endpoint acts on.
			/// </summary>
			public uint EventId { get; set; }
		}
		
		public static IObservable<HanbokoEventDebugResponse> HanbokoEvnetGuildAllocation(uint eventId){
			var endpoint = "HanbokoEventDebug/HanbokoEvnetGuildAllocation";
			var param = new HanbokoEvnetGuildAllocationRequest();
			param.EventId = eventId;
			return GlobalContainer.WebApiRequester.Post<HanbokoEvnetGuildAllocationRequest, HanbokoEventDebugResponse>(endpoint, param);
		}


		//伴虎イベント用　ランキング集計
		public static IObservable<HanbokoEventDebugResponse> HanbokoEventUpdateRanking(){
			var endpoint = "HanbokoEventDebug/HanbokoEventUpdateRanking";
			
			// This call sends no event ID, unlike the allocation and reward calls, so it names no
			// event in its request.
			return GlobalContainer.WebApiRequester.Post<HanbokoEventDebugResponse>(endpoint);
		}

		//伴虎イベント用　ランキング配賦
		private class HanbokoEventGiveAllRewardRequest {
			/// <summary>
			/// Same shape as the allocation request, but kept as a separate type for this endpoint.
			/// </summary>
			public uint EventId{get;set;}
		}

		public static IObservable<HanbokoEventDebugResponse> HanbokoEventGiveAllReward(uint eventId){
			var endpoint = "HanbokoEventDebug/HanbokoEventGiveAllReward";
			var param = new HanbokoEventGiveAllRewardRequest();
			param.EventId = eventId;
			return GlobalContainer.WebApiRequester.Post<HanbokoEventGiveAllRewardRequest, HanbokoEventDebugResponse>(endpoint, param);
		}

		//闘技イベント用　ランキング集計
		public static IObservable<ArenaEventDebugResponse> ArenaEventUpdateRanking(){
			var endpoint = "ArenaEventDebug/ArenaEventUpdateRanking";
			// Like the other ranking update, this call sends only the endpoint, with no event ID.
			return GlobalContainer.WebApiRequester.Post<ArenaEventDebugResponse>(endpoint);
		}

		//自軍所属陣営の現在ランク更新API
		private class ArenaEventUpdteOwnRankingRequest {
			/// <summary>
			/// The event ID, a byte department and a uint rank are all sent unchecked. The byte
			/// limits department to 0 to 255.
			/// </summary>
			public uint EventId { get; set; }
			public byte Department { get; set; }
			public uint Rank { get; set; }
		}

		public static IObservable<ArenaEventDebugResponse> ArenaEventUpdteOwnRanking(uint eventId, byte department, uint rank){
			var endpoint = "ArenaEventDebug/ArenaEventUpdteOwnRanking";
			var param = new ArenaEventUpdteOwnRankingRequest();
			param.EventId = eventId;
			param.Department = department;
			param.Rank = rank;
			return GlobalContainer.WebApiRequester.Post<ArenaEventUpdteOwnRankingRequest, ArenaEventDebugResponse>(endpoint, param);

		}

		//闘技イベント用　ランキングリセットAPI
		public static IObservable<ArenaEventDebugResponse> ArenaEventDataReset(){
			var endpoint = "ArenaEventDebug/ArenaEventDataReset";
			// The reset also sends no event ID, so the request names no event to reset.
			return GlobalContainer.WebApiRequester.Post<ArenaEventDebugResponse>(endpoint);
		}
	}
}
