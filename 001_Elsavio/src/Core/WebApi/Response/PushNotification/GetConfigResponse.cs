using Elsavio.Core.Game;
using Elsavio.Core.Game.PushNotification;

namespace Elsavio.Core.WebApi.Response.PushNotification
{
	/// <summary>
	/// プッシュ通知設定取得レスポンス。
	/// </summary>
	public class GetConfigResponse
	{
		/// <summary>
		/// Same shape as ConfigureResponse, field for field; change both together if a flag array
		/// is added.
		/// </summary>
		public GetConfigResponse ()
		{
		}
		
		/// <summary>
		/// 対象フラグ。
		/// </summary>
		public TargetFlag[] TargetFlags { get; set; }
		
		/// <summary>
		/// 時刻フラグ。
		/// </summary>
		public TimeFlag[] TimeFlags { get; set; }
	}
}
