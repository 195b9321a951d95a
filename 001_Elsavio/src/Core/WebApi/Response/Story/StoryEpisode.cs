namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// エピソード情報。
	/// </summary>
	public class StoryEpisode
	{
		/// <summary>
		/// Full episode data. Rank is the selected rank and MaxRank the highest, both ushort.
		/// IsForciblyClosed is a separate flag from IsOpen, so check both before letting the player
		/// enter.
		/// </summary>
		public StoryEpisode ()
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
		/// ストーリーが開かれている場合はtrue、開かれていないならfalse。
		/// </summary>
		public bool IsOpen { get; set;}
		
		/// <summary>
		/// ストーリーをクリアしているならTrue, していないならFalse.
		/// </summary>
		public bool IsClear { get; set; }
		
		/// <summary>
		/// 選択ランク。
		/// </summary>
		public ushort Rank { get; set; }
		
		/// <summary>
		/// 最高ランク。
		/// </summary>
		public ushort MaxRank { get; set; }

		/// <summary>
		/// ステージ一覧。
		/// </summary>
		public StoryStage[] Stages { get; set; }
		
		/// <summary>
		/// ストーリーポップアップで使うストーリのID。
		/// </summary>
		public uint GameStoryID { get; set; }
		
		/// <summary>
		/// エピソードに入る前に開始演出を出したか.
		/// </summary>
		public bool HasConfirmedOpeningStory { get; set; }
		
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
