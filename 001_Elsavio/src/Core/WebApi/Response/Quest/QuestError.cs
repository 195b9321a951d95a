namespace Elsavio.Core.WebApi.Response.Quest
{/// <summary>
/// クエストAPIのレスポンスで発生するエラー情報。
/// </summary>
	public class QuestError
	{
		/// <summary>
		/// IsNotOpen is the only flag; false means the reply did not report the quest as out of
		/// period.
		/// </summary>
		public QuestError ()
		{
		}
		
		/// <summary>
		/// 期間外の場合はtrue。
		/// </summary>
		public bool IsNotOpen { get; set; }
	}
}
