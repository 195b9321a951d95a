/*
 * Carries a single unsigned ExpeditionID as the body of an expedition start request.
 */
namespace Elsavio.Core.WebApi.Request.Expedition {
	
	public class StartRequest {
		public StartRequest() {
		}
		public uint ExpeditionID {
			get; set;
		}	
	}
		
}
