/*
 * Daily appeal responses: each DailyAppeal wraps a DailyAppealID, returned singly by
 * DoNotShowTodayResponse and as an array by GetDailyAppealResponse.
 */
using Elsavio.Core.Game.DailyAppeal;

namespace Elsavio.Core.WebApi.Response.DailyAppeal {
	public class DailyAppeal {
		public DailyAppeal() {
		}
		public DailyAppealID ID {
			get; set;
		}
	}

	public class DoNotShowTodayResponse  {
		public DoNotShowTodayResponse() {
		}
		public DailyAppeal DailyAppeal {
			get; set;
		}	
	}

	public class GetDailyAppealResponse {
		public GetDailyAppealResponse() {
		}
		public DailyAppeal[] DailyAppeals {
			get; set;
		}	
	}
		
}
