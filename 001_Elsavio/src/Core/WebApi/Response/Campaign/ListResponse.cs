/*
 * Campaign list response: an array of Campaign entries, each with a TextKey, a CampaignType and
 * nullable OpenedAt and ClosedAt values.
 */
using Elsavio.Core.Game.Campaign;
using System;

namespace Elsavio.Core.WebApi.Response.Campaign {

	public class Campaign {
		public Campaign() {
		}
		public string TextKey {
			get; set;
		}
		public CampaignType Type {
			get; set;
		}
		public uint? OpenedAt {
			get; set;
		}
		public uint? ClosedAt {
			get; set;
		}
	}

	public class ListResponse  {
		public ListResponse() {
		}
		public Campaign[] Campaigns {
			get; set;
		}	
	}
		
}
