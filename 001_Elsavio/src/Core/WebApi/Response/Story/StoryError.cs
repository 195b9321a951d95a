namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// ストーリーAPIのレスポンスで発生するエラー情報。
	/// </summary>
	public class StoryError
	{
		/// <summary>
		/// The only flag is NotNeedToResetBattleNum, reported when a battle count reset was not
		/// needed.
		/// </summary>
		public StoryError ()
		{
		}
		
		/// <summary>
		/// 挑戦回数をリセットする必要がない場合はtrue。
		/// </summary>
		public bool NotNeedToResetBattleNum{ get; set; }
	}
}
