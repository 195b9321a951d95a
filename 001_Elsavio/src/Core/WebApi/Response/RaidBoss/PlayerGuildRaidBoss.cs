using Elsavio.Core.WebApi.Response;

namespace Elsavio.Core.WebApi.Response.RaidBoss
{
	/// <summary>
	/// レイドボスの、プレイヤーが所属しているギルドによる貢献情報。
	/// </summary>
	public class PlayerGuildRaidBoss
	{
		/// <summary>
		/// 貢献をしたプレイヤー情報。
		/// </summary>
		public OtherPlayerStatus Player { get; set; }

		/// <summary>
		/// 貢献ダメージ。
		/// </summary>
		public uint Damage { get; set; }
	}
}
