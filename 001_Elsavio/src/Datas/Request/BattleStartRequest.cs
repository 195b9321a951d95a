namespace Elsavio.Datas.Request
{
	/// <summary>
	/// Sent when a battle starts. The rental character is nullable so it can be left unset when
	/// none is used.
	/// </summary>
	public class BattleStartRequest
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
		/// 選択したキャラクター。uint[]
		/// </summary>
		public uint[] PlayerCharacterIDs { get; set; }

		/// <summary>
		/// レンタルキャラクター。ステージ初回、undefined
		/// </summary>
		public uint? RentalPlayerCharacterID { get; set; }

		/// <summary>
		/// ステージ終了画面が必ず表示される戦闘：0<br />
		/// ステージ終了画面が表示されない回数：0ではない値
		/// </summary>
		public uint PaymentNum { get; set; }
	}
}
