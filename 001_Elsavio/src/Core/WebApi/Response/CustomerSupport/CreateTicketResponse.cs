/*
 * Customer support ticket creation result, reduced to a single Success flag.
 */
namespace Elsavio.Core.WebApi.Response.CustomerSupport {
	public class CreateTicketResponse {
		public CreateTicketResponse() {
		}
		public bool Success {
			get; set;
		}
	}
		
}
