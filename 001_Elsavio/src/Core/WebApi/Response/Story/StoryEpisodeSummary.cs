namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// エピソード概要情報。
	/// </summary>
	public class StoryEpisodeSummary
	{
		/// <summary>
		/// Node of the episode graph: PreviousEpisodeIDs and NextEpisodeIDs link episodes by ID, so
		/// an episode can have several of each, and IsStart and IsGoal mark the ends. Every open,
		/// clear, rank and opening-confirmation field comes as a Normal and Back pair.
		/// </summary>
		public StoryEpisodeSummary ()
		{
		}
		
		/// <summary>
		/// エピソードのID。
		/// </summary>
		public uint ID { get; set; }

		/// <summary>
		/// エピソードのテキストキー。
		/// </summary>
		public string TextKey { get; set; }

		/// <summary>
		/// チャプターのID。
		/// </summary>
		public uint ChapterID { get; set; }

		/// <summary>
		/// エピソード番号。
		/// </summary>
		public ushort No { get; set; }
		
		/// <summary>
		/// バトルグラフの開始地点であるならtrue、そうでないならfalse。
		/// </summary>
		public bool IsStart { get; set; }
		
		/// <summary>
		/// バトルグラフの終了地点であるならtrue, そうでないならfalse。
		/// </summary>
		public bool IsGoal { get; set; }
		
		/// <summary>
		/// 前のエピソードのID配列。
		/// </summary>
		public uint[] PreviousEpisodeIDs { get; set; }
		
		/// <summary>
		/// 次のエピソードのID配列。
		/// </summary>
		public uint[] NextEpisodeIDs { get; set; }
		
		/// <summary>
		/// ノーマルストーリーが開かれているならTrue, 開かれていないならFalse.
		/// </summary>
		public bool NormalStoryIsOpen { get; set; }

		/// <summary>
		/// 裏ストーリーが開かれているならTrue, 開かれていないならFalse.
		/// </summary>
		public bool BackStoryIsOpen { get; set; }

		/// <summary>
		/// ノーマルストーリーをクリアしているならTrue, していないならFalse.
		/// </summary>
		public bool NormalStoryIsClear { get; set; }

		/// <summary>
		/// 裏ストーリーをクリアしているならTrue, していないならFalse.
		/// </summary>
		public bool BackStoryIsClear { get; set; }

		/// <summary>
		/// ノーマルストーリーのランク。
		/// </summary>
		public ushort NormalRank { get; set; }

		/// <summary>
		/// 裏ストーリーのランク。
		/// </summary>
		public ushort BackRank { get; set; }
		

		/// <summary>
		/// ストーリーポップアップで使うストーリのID。
		/// </summary>
		public uint GameStoryID { get; set; }
		
		/// <summary>
		/// エピソード開始演出を期間を通して確認したかどうかbool。
		/// chapterクリア時にリセットされる.
		/// </summary>
		public bool NormalHasConfirmedOpeningStory { get; set; }
		
		/// <summary>
		/// エピソード開始演出を期間を通して確認したかどうかbool。
		/// chapterクリア時にリセットされる.
		/// </summary>
		public bool BackHasConfirmedOpeningStory { get; set; }
		
		///<summary>
		/// 必要キャラクターIDリスト
		/// クエストに表示するために必要なキャラの配列。
		/// </summary>
		public uint[] NecessaryCharacterIDs{ get; set; }
		
		///<summary>
		/// 強制的にクローズされているかどうか。
		/// 夏コラボ霧埋めエピソードなどで使用する。。
		/// </summary>
		public bool IsForciblyClosed{ get; set; }
	}
}
