/*
 * Normal-quest variant of AbstractQuestController. It supplies the list and reward requests from
 * the Quest web API, and its _onLoad override puts the number of achieved quests on the badge.
 * Init must be called to run SetUp, wire the quest button and trigger the first Load.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.Game.Quest;
using Elsavio.Core.WebApi.Response.Quest;

namespace Elsavio.UI
{
    /// <summary>
    /// 通常クエスト。Init で一覧を読み、受け取れる報酬の数をバッジに出す。ボタンで一覧を開く。
    /// </summary>
    public class QuestController : AbstractQuestController
    {
        [SerializeField] BtnCommon btnQuest;
        [SerializeField] GameObject iconNotice;
        [SerializeField] Text txtNoticeNum;

        public void Init()
        {
            SetUp();
            btnQuest.OnEnableClick.Subscribe(_ => Open());
            btnQuest.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001001));
            Load();
        }

        protected override IObservable<ListResponse> _list()
        {
            return Elsavio.Quest.WebApiRequester.List();
        }

        protected override IObservable<ReceiveRewardResponse> _receiveReward(uint questId)
        {
            return Elsavio.Quest.WebApiRequester.ReceiveReward(questId);
        }

        protected override void _onLoad()
        {
            // Only Achieved quests count, not Received ones. With zero, the badge is hidden but
            // its text still becomes "0".
            var achieved = quests.Count(quest => quest.State == QuestState.Achieved);
            iconNotice.SetActive(achieved > 0);
            txtNoticeNum.text = achieved.ToString();
        }
    }
}
