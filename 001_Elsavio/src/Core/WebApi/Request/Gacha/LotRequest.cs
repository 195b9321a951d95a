/*
 * Request body pairing a GachaEntryPointID with a Free flag, which starts false until set.
 */
namespace Elsavio.Core.WebApi.Request.Gacha {
	
	public class LotRequest {
		public LotRequest() {
		}
		public uint GachaEntryPointID {
			get; set;
		}	
		public bool Free {
			get; set;
		}	
	}
		
}
