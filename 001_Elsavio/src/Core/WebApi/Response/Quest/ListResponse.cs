/*
 * Carries the result of the quest list request: Quests holds the Quest entries sent back by the
 * server.
 */
using Elsavio.Core.Game.Quest;
using Elsavio.Core.WebApi.Response;
using Elsavio.Core.WebApi.Response.Error;

namespace Elsavio.Core.WebApi.Response.Quest
{
	/// <summary>
	///クエスト一覧取得APIのレスポンス。
	/// </summary>
	public class ListResponse
	{
		public ListResponse ()
		{
		}
	
		/// <summary>
		/// クエスト一覧。
		/// </summary>
		public Quest[] Quests { get; set; }
	}
}
