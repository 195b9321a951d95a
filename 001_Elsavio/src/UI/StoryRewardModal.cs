/*
 * Shows a gem reward modal that starts hidden and is filled and faded in by OpenModal; on the
 * close button it hides itself and emits on OnClose.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// ストーリーで得たジェムの知らせ。ステージの報酬 (初回クリア・初心者) と、エピソードの星の数で開く宝箱
    /// (rankIndex 0〜2 が銅・銀・金) がある。閉じると OnClose。
    /// </summary>
    public class StoryRewardModal : MonoBehaviour
    {
        public Subject<bool> OnClose = new Subject<bool>();

        [SerializeField] Text txtGemNum;
        [SerializeField] Text txtRankName;
        [SerializeField] BtnCommon btnClose;

        void Awake()
        {
            btnClose.OnEnableClick.Subscribe(_ =>
            {
                gameObject.SetActive(false);
                OnClose.OnNext(true);
            }).AddTo(this);
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(2001003)).AddTo(this);
            gameObject.SetActive(false);
        }

        public void OpenModal(uint gemNum, bool isStageReward, int rankIndex)
        {
            var rankKeys = new[] { Core.Game.Story.Constant.EPISODE_RANK_BRONZE_TEXT_KEY, Core.Game.Story.Constant.EPISODE_RANK_SILVER_TEXT_KEY, Core.Game.Story.Constant.EPISODE_RANK_GOLD_TEXT_KEY };
            txtGemNum.text = gemNum.ToString();
            // For a stage reward the rank line is blank and rankIndex is ignored; otherwise
            // rankIndex must be 0, 1 or 2, since it indexes the three-key array directly (for
            // example, 2 reads the gold key).
            txtRankName.text = isStageReward ? string.Empty : GlobalContainer.LocalizationManager.GetText(rankKeys[rankIndex]);
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
        }
    }
}
