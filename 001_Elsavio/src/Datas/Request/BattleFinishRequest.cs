namespace Elsavio.Datas.Request
{
	/// Request 送信データです
	public class BattleFinishRequest
	{
		/// <summary>
		/// 戦闘カテゴリ。byte。
		/// </summary>
		public byte Category { get; set; }

		/// <summary>
		/// 戦闘ID。uint。
		/// </summary>
		public uint ID { get; set; }

		/// <summary>
		/// クライアント計算の戦闘終了情報。
		/// </summary>
		public string Result { get; set; }

		/// <summary>
		/// 戦闘はステージ進行機能の為、特別にステージの積算ダメージを格納する。<br />
		/// クライアンとの値と照合して、正統性確認利用される。<br />
		/// 通常、Result内に含ませないので、空白で届いてくる。
		/// </summary>
		public string Hash { get; set; }
	}
}
