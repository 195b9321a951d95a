/*
 * Request body giving a StageID and a byte Num, so Num can only range from 0 to 255.
 */
namespace Elsavio.Core.WebApi.Request.Story {
	
	public class QuickBattleRequest {
		public QuickBattleRequest() {
		}
		public uint StageID {
			get; set;
		}	
		public byte Num {
			get; set;
		}	
	}
		
}
