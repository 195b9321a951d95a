using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Error;
using Elsavio.Core.WebApi.Response.Players;

namespace Elsavio.Core.WebApi.Response.Quest
{
	/// <summary>
	///クエスト報酬受取APIのレスポンス。
	/// </summary>
	public class ReceiveRewardResponse
	{
		/// <summary>
		/// NewQuest is null when the reward unlocked nothing, so check it before use; QuestError
		/// reports out-of-period requests.
		/// </summary>
		public ReceiveRewardResponse ()
		{
		}
		
		/// <summary>
		/// 受領したクエスト。
		/// </summary>
		public Quest Quest { get; set; }
		
		/// <summary>
		/// 新しく開放されたクエスト。開放された無い場合はnull。
		/// </summary>
		public Quest NewQuest { get; set; }
		
		/// <summary>
		/// プレイヤー経験値獲得結果。
		/// </summary>
		public AddPlayerExpResult AddPlayerExpResult { get; set; }
		
		/// <summary>
		/// エラー情報。
		/// </summary>
		public QuestError QuestError { get; set; }
	}
}
