namespace Elsavio.Core.WebApi.Response.Suggestion
{
	/// <summary>
	/// サジェスト情報。
	/// </summary>
	public class Suggestion
	{
		/// <summary>
		/// iOS and Android each get their own external URL; pick the one matching the running
		/// platform.
		/// </summary>
		public Suggestion ()
		{
		}
		
		/// <summary>
		/// サジェストID。
		/// </summary>
		public uint ID { get; set; }
		
		/// <summary>
		///テキストキー。
		/// </summary>
		public string TextKey { get; set; }
		
		/// <summary>
		///ios用外部アプリケーションを開くURL。
		/// </summary>
		public string IosExternalUrl { get; set; }
	
		/// <summary>
		///android用外部アプリケーションを開くURL。
		/// </summary>
		public string AndroidExternalUrl { get; set; }
	}
}
