using Elsavio.Core.Game.Suggestion;

namespace Elsavio.Core.WebApi.Response.Suggestion
{
	/// <summary>
	/// サジェスト却下レスポンス。
	/// </summary>
	public class RejectResponse
	{
		/// <summary>
		/// Suggestion resolves to the class in this namespace before the Game.Suggestion using is
		/// consulted.
		/// </summary>
		public RejectResponse()
		{
		}
		
		/// <summary>
		/// サジェスト情報。
		/// </summary>
		public Suggestion Suggestion { get; set; }
	}
}
