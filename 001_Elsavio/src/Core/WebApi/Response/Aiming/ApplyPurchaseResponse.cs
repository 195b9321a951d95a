/*
 * Purchase application result with a Success flag and an ErrorMessage string.
 */
namespace Elsavio.Core.WebApi.Response.Aiming {
	public class ApplyPurchaseResponse {
		public ApplyPurchaseResponse() {
		}
		public bool Success {
			get; set;
		}	
		public string ErrorMessage {
			get; set;
		}	
	}
		
}
