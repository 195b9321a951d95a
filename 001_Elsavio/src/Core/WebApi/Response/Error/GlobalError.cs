namespace Elsavio.Core.WebApi.Response.Error {
	public class GlobalError {
		public GlobalError() {
		}
		///////////////////////
		// Application Error
		///////////////////////
		public bool SessionTimeout {
			get; set;
		}
		public bool SessionNotFound {
			get; set;
		}
		public bool UnderMaintenance {
			get; set;
		}
		/// <summary>
		/// this field is required, when UnderMaintenance is true.
		/// </summary>
		/// <value>The maintenance opened at.</value>
		public uint MaintenanceOpenedAt {
			get; set;
		}
		/// <summary>
		/// A plain uint like MaintenanceOpenedAt, so an unset value reads as zero.
		/// </summary>
		public uint MaintenanceClosedAt {
			get; set;
		}
		public bool InvalidAppVersion {
			get; set;
		}
		public bool InvalidMasterVersion {
			get; set;
		}
		/// <summary>
		/// Plain strings, so any of the three links can be null.
		/// </summary>
		public string AppStoreUrl {
			get; set;
		}
		public string GooglePlayUrl {
			get; set;
		}
		public string OfficialWebsiteUrl {
			get; set;
		}
	}
		
}
