namespace Elsavio.Core.WebApi.Response.RaidBoss
{
	/// <summary>
	/// レイドボス貢献ログ。
	/// </summary>
	public class RaidBossLog
	{
		/// <summary>
		/// CreatedAt is a uint Unix time, the same type as ServerResponse.ServerUnixTime.
		/// </summary>
		public RaidBossLog ()
		{
		}

		/// <summary>
		/// 貢献をしたプレイヤー情報。
		/// </summary>
		public OtherPlayerStatus Player { get; set; }

		/// <summary>
		/// 貢献ダメージ。
		/// </summary>
		public uint Damage { get; set; }

		/// <summary>
		/// 貢献日時のUnix時間。
		/// </summary>
		public uint CreatedAt { get; set; }
	}
}
