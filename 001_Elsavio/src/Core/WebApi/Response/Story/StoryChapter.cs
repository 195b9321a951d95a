namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// ストーリーチャプター情報。
	/// </summary>
	public class StoryChapter
	{
		/// <summary>
		/// Normal and back story open and clear flags are kept separately. NormalStoryIsOpen
		/// reflects the NecessaryPlayerLevel requirement. No is a ushort chapter number, distinct
		/// from ID.
		/// </summary>
		public StoryChapter ()
		{
		}

		/// <summary>
		/// チャプターのID。
		/// </summary>
		public uint ID { get; set; }

		/// <summary>
		/// チャプターのテキストキー。
		/// </summary>
		public string TextKey { get; set; }

		/// <summary>
		/// チャプター番号。
		/// </summary>
		public ushort No { get; set; }
		
		/// <summary>
		/// プレイヤーが必要とするレベル。
		/// </summary>
		public ushort NecessaryPlayerLevel { get; set; }

		/// <summary>
		/// ノーマルストーリーが開かれているならTrue：LV 条件を満たしているか.
		/// </summary>
		public bool NormalStoryIsOpen { get; set; }

		/// <summary>
		/// ノーマルストーリーをクリアしているならTrue, していないならFalse.
		/// </summary>
		public bool NormalStoryIsClear { get; set; }
		
		/// <summary>
		/// 裏ストーリーが開かれているならTrue, 開かれていないならFalse.
		/// </summary>
		public bool BackStoryIsOpen { get; set; }
		
		/// <summary>
		/// 裏ストーリーをクリアしているならTrue, していないならFalse.
		/// </summary>
		public bool BackStoryIsClear { get; set; }

		/// <summary>
		/// エピソード一覧。
		/// </summary>
		public StoryEpisodeSummary[] Episodes { get; set; }
		
		///<summary>
		/// 固定バトルのバトルID。
		/// </summary>
		public uint FixedBattleID{ get; set; }
		
		/// <summary>
		/// ノーマルストーリの開始演出確認の有無。
		/// </summary>
		public bool NormalHasConfirmedOpeningBattle { get; set; }
		
		/// <summary>
		/// 裏ストーリの開始演出確認の有無。
		/// </summary>
		public bool BackHasConfirmedOpeningBattle { get; set; }
	}
}
