/*
 * Static wrappers for the quest endpoints. The normal and daily lists come from separate GET paths
 * but share ListResponse. Rewards are claimed by POST with the quest ID.
 */
using UniRx;
using Elsavio.Core.WebApi.Request.Quest;
using Elsavio.Core.WebApi.Response.Quest;

namespace Elsavio.Quest
{
    /// <summary>
    /// クエストの WebAPI: 通常とデイリーそれぞれの一覧と報酬の受け取り。
    /// </summary>
    public class WebApiRequester
    {
        public static IObservable<ListResponse> List()
        {
            return GlobalContainer.WebApiRequester.Get<ListResponse>("Quest/List");
        }

        public static IObservable<ReceiveRewardResponse> ReceiveReward(uint questId)
        {
            // Claims the reward for one normal quest by its ID.
            return GlobalContainer.WebApiRequester.Post<ReceiveRewardRequest, ReceiveRewardResponse>("Quest/ReceiveReward", new ReceiveRewardRequest { QuestID = questId });
        }

        public static IObservable<ListResponse> DailyList()
        {
            return GlobalContainer.WebApiRequester.Get<ListResponse>("Quest/DailyList");
        }

        public static IObservable<ReceiveRewardResponse> ReceiveDailyReward(uint dailyQuestId)
        {
            // Daily rewards use their own request type and path but return the same
            // ReceiveRewardResponse as normal quests.
            return GlobalContainer.WebApiRequester.Post<ReceiveDailyRewardRequest, ReceiveRewardResponse>("Quest/ReceiveDailyReward", new ReceiveDailyRewardRequest { DailyQuestID = dailyQuestId });
        }
    }
}
