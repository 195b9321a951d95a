/*
 * Purchase preparation result reusing PurchaseError from the Purchase namespace, alongside a
 * SessionID string.
 */
using Elsavio.Core.WebApi.Response.Purchase;

namespace Elsavio.Core.WebApi.Response.Aiming {
	public class PreparePurchaseResponse {
		public PreparePurchaseResponse() {
		}
		public PurchaseError Error {
			get; set;
		}	
		public string SessionID {
			get; set;
		}	
	}
		
}
