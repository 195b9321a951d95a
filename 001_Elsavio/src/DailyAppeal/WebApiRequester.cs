/*
 * Posts daily appeal requests through the shared web API requester. One call fetches data for a
 * set of appeal IDs, and the other marks a single appeal as not shown today. Each converts
 * DailyAppealID values to uint when it builds the request body.
 */
using Elsavio.Core.WebApi.Response.DailyAppeal;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Elsavio.Core.Game.DailyAppeal;
using Elsavio.Core;

namespace Elsavio.DailyAppeal
{
	public partial class WebApiRequester
	{
		/// <summary>
		/// デイリーアピールの情報を取得
		/// </summary>
		public static IObservable<GetDailyAppealResponse> GetDailyAppeals(IEnumerable<DailyAppealID> dailyAppealIds)
		{
			// ToArray runs the lazy Select at once, so the ID list is fixed when this method is
			// called.
			var request = new GetDailyAppealsRequest() {
				DailyAppealIDs = dailyAppealIds.Select(x => (uint)x).ToArray(),
			};

			return GlobalContainer.WebApiRequester.Post<GetDailyAppealsRequest, GetDailyAppealResponse>("DailyAppeal/GetDailyAppeals", request);
		}

		/// <summary>
		/// 本日は表示しない
		/// </summary>
		/// <param name="dailyAppealId">Daily appeal identifier.</param>
		public static IObservable<DoNotShowTodayResponse> DoNotShowToday(DailyAppealID dailyAppealId)
		{
			var request = new DoNotShowTodayRequest() {
				DailyAppealID = (uint)dailyAppealId,
			};

			return GlobalContainer.WebApiRequester.Post<DoNotShowTodayRequest, DoNotShowTodayResponse>("DailyAppeal/DoNotShowToday", request);
		}
	}
}
