/*
 * Login result holding PlayerID, SessionID, PlayerStatus and an AccountError with one
 * UnexpectedError flag; Error stays null until assigned, since both constructors are empty.
 */
namespace Elsavio.Core.WebApi.Response.Account {
	public class AccountError {
		public AccountError() {
		}
		public bool UnexpectedError {
			get; set;
		}	
	}
	public class LoginResponse {
		public LoginResponse() {
		}
		public AccountError Error {
			get; set;
		}	
		public uint PlayerID {
			get; set;
		}	
		public string SessionID {
			get; set;
		}	
		public PlayerStatus PlayerStatus {
			get; set;
		}	
	}
		
}
