using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.Battle;

namespace Elsavio.Core.WebApi.Response.Trial
{
	/// <summary>
	/// トライアルステージ情報。
	/// </summary>
	public class TrialStage
	{
		/// <summary>
		/// Level and Rank are bytes, so each ranges from 0 to 255. EnemyCpuCharacters feeds the
		/// random enemy placement check, and DroppableRewards lists the possible drops.
		/// </summary>
		public TrialStage ()
		{
		}
		
		/// <summary>
		/// トライアルステージID。
		/// </summary>
		public uint ID { get; set; }
		
		/// <summary>
		/// トライアルステージの難易度Lv。
		/// </summary>
		public byte Level { get; set; }
		
		/// <summary>
		/// ドロップ報酬。
		/// </summary>
		public PossessionObject[] DroppableRewards { get; set; }
		
		/// <summary>
		/// オープン状態ならtrue、そうでないならfalse。
		/// </summary>
		public bool IsOpen { get; set; }
		
		/// <summary>
		/// 現在の最高記録ランク。
		/// </summary>
		public byte Rank { get; set; }
		
		/// <summary>
		/// 敵キャストランダム配置判定用
		/// </summary>
		public CpuCharacter[] EnemyCpuCharacters { get; set; }

	}
}
