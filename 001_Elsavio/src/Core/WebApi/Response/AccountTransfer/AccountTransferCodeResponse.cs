/*
 * Account transfer results: AccountTransferCodeResponse carries a code string, its creation time
 * and an error, while TransferResponse carries only the error. Both share AccountTransferError,
 * whose four bool flags are independent, so more than one can be true at once.
 */
namespace Elsavio.Core.WebApi.Response.AccountTransfer {
	public class AccountTransferCodeResponse {
		public AccountTransferCodeResponse() {
		}
		public string AccountTransferCode {
			get; set;
		}	
		/// <summary>
		/// Nullable, so a missing creation time is distinct from 0.
		/// </summary>
		public uint? AccountTransferCodeCreatedAt {
			get; set;
		}	
		public AccountTransferError Error {
			get; set;
		}	
	}
	
	public class AccountTransferError {
		public AccountTransferError() {
		}
		
		public bool AccountTransferCodeNotFound {
			get; set;
		}	
		public bool ExpirationAccountTransferCode {
			get; set;
		}
		public bool MistakeAccountTransferCode {
			get; set;
		}
		public bool IsSamePlayer {
			get; set;
		}	
	}
	
	public class TransferResponse {
		public TransferResponse() {
		}
		public AccountTransferError Error {
			get; set;
		}	
	}
		
}
