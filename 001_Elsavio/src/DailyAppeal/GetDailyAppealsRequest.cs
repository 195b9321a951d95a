/*
 * Declares the request body shapes posted by the daily appeal calls.
 */
using Elsavio.Core.WebApi;

namespace Elsavio.DailyAppeal
{
	public partial class WebApiRequester
	{
		class GetDailyAppealsRequest
		{
			public uint[] DailyAppealIDs { get; set; }
		}

		class DoNotShowTodayRequest
		{
			public uint DailyAppealID { get; set; }
		}
	}
}
