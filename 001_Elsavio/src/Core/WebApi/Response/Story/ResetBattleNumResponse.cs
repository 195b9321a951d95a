namespace Elsavio.Core.WebApi.Response.Story
{
	/// <summary>
	/// Error.NotNeedToResetBattleNum is set when no reset was needed; ResetNum is the reset count.
	/// </summary>
	public class ResetBattleNumResponse
	{

		public ResetBattleNumResponse ()
		{
		}
		
		/// <summary>
		///ストーリーAPIでエラーが起きた時のエラー情報。
		/// </summary>
		public StoryError Error{ get; set; }
		
		/// <summary>
		/// リセット挑戦回数
		/// </summary>
		public uint ResetNum { get; set;}
	}
}
