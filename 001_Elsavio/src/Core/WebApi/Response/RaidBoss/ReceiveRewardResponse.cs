using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.Core.WebApi.Response.RaidBoss
{
	/// <summary>
	/// レイドボス報酬受取レスポンス。
	/// </summary>
	public class ReceiveRewardResponse
	{
		/// <summary>
		/// Each reward array is null when that reward cannot be received, so check both separately
		/// before iterating.
		/// </summary>
		public ReceiveRewardResponse ()
		{
		}
		
		/// <summary>
		/// エラー情報。
		/// </summary>
		public RaidBossError Error { get; set; }

		/// <summary>
		/// 発見報酬情報。受け取れない場合はnull。
		/// </summary>
		public PossessionObject[] DiscoveryRewards { get; set; }
		
		/// <summary>
		/// 貢献報酬情報。受け取れない場合はnull。
		/// </summary>
		public PossessionObject[] EntryRewards { get; set; }
	}
}
