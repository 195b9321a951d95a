/// Request 送信データです
public class PlayerArenaChangeDeckRequest
{
	/// <summary>
	/// キャラクターID一覧。
	/// </summary>
	public uint[] PlayerCharacterIDs { get; set; }
}
