/*
 * Loads the daily quest list on Start and again on every PlayerInfo daily quest update. After each
 * load, _onLoad emits the number of receivable quests and a single attention type. The list and
 * reward requests are plugged into AbstractQuestController.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using Elsavio.Core.Game.Quest;
using Elsavio.Core.WebApi.Response.Quest;

namespace Elsavio.UI
{
    /// <summary>
    /// デイリークエスト。始まったとき、デイリークエストが進んだとき、受け取ったときに一覧を読み直し、OnLoadDailyQuest に
    /// "clear" (受け取れる数) と "attentionType" (0: 受け取れる報酬がある、1: 進めている途中、2: 手つかず、3: 全部受取済み) を流す。
    /// </summary>
    public class DailyQuestController : AbstractQuestController
    {
        public Subject<Dictionary<string, int>> OnLoadDailyQuest = new Subject<Dictionary<string, int>>();

        /// <summary>
        /// SetUp runs before the first Load.
        /// </summary>
        private void Start()
        {
            SetUp();
            PlayerInfo.Instance.OnUpdateDailyQuest.Subscribe(_ => Load()).AddTo(this);
            Load();
        }

        public void OpenDailyQuest()
        {
            Open();
        }

        protected override IObservable<ListResponse> _list()
        {
            return Elsavio.Quest.WebApiRequester.DailyList();
        }

        protected override IObservable<ReceiveRewardResponse> _receiveReward(uint questId)
        {
            return Elsavio.Quest.WebApiRequester.ReceiveDailyReward(questId);
        }

        protected override void _onLoad()
        {
            // Counts quests whose reward can be received.
            var clear = quests.Count(quest => quest.State == QuestState.Achieved);
            var open = quests.Where(quest => quest.State == QuestState.Progress).ToArray();
            // The first matching case wins. Any receivable quest gives 0. Otherwise, a started
            // quest gives 1, untouched quests give 2, and none left gives 3. Example: no achieved
            // quests and two progress quests at CurrentNum 0 give 2.
            var attentionType = clear > 0 ? 0 : open.Any(quest => quest.CurrentNum > 0) ? 1 : open.Length > 0 ? 2 : 3;
            OnLoadDailyQuest.OnNext(new Dictionary<string, int> { { "clear", clear }, { "attentionType", attentionType } });
        }
    }
}
