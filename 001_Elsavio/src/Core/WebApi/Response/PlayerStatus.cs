namespace Elsavio.Core.WebApi.Response
{
	/// <summary>
	/// プレイヤーの状態。
	/// </summary>
	public class PlayerStatus
	{
	}
}
