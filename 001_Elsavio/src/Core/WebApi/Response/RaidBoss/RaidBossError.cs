namespace Elsavio.Core.WebApi.Response.RaidBoss
{
	/// <summary>
	/// レイドボスAPIでエラーが起きた時のエラー情報。
	/// </summary>
	public class RaidBossError
	{
		/// <summary>
		/// The two flags are independent; both false means neither the raid boss lookup nor the
		/// guild lookup failed.
		/// </summary>
		public RaidBossError ()
		{
		}

		/// <summary>
		/// レイドボスが見つからなかった時はtrue。
		/// </summary>
		public bool RaidBossNotFound { get; set; }

		/// <summary>
		/// ギルドが見つからなかったらtrue。
		/// </summary>
		public bool GuildNotFound { get; set; }
	}
}
