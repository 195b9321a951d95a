/*
 * Rebuilds two text lists from BossDetailPanel.BossBattleData on each opening and then fades in as
 * a modal. Old rows are destroyed first, each line is a copy of txtRowPref made by _row, and
 * noRanking shows only when the ranking is empty. The close button and the back button both lead
 * to ClosePanel, and the back button acts only while isOpen is set.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// レイドボスの戦況: 与ダメージのランキング (順位、プレイヤー、ダメージ) と、攻撃のログ (時刻、プレイヤー、ダメージ)。
    /// </summary>
    public class BattleDetailPanel : MonoBehaviour
    {
        [SerializeField] Transform rankingWrapper;
        [SerializeField] Transform logWrapper;
        [SerializeField] Text txtRowPref;
        [SerializeField] GameObject noRanking;
        [SerializeField] BtnCommon btnClose;

        bool isOpen;

        void Start()
        {
            btnClose.OnEnableClick.Subscribe(_ => ClosePanel());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL));
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                ClosePanel();
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            }).AddTo(this);
        }

        public void OpenPanel(BossDetailPanel.BossBattleData data)
        {
            foreach (Transform child in rankingWrapper) Destroy(child.gameObject);
            foreach (Transform child in logWrapper) Destroy(child.gameObject);
            // A null ranking counts as empty and shows the noRanking placeholder.
            var ranking = data.DamageRanking ?? new Core.WebApi.Response.RaidBoss.PlayerGuildRaidBoss[0];
            for (var i = 0; i < ranking.Length; i++)
            {
                // The rank is the array position plus 1, e.g. index 0 with 1234567 damage gives "1
                // <name> 1,234,567".
                _row(rankingWrapper, string.Format("{0} {1} {2:#,0}", i + 1, ranking[i].Player.Name, ranking[i].Damage));
            }
            noRanking.SetActive(ranking.Length == 0);
            foreach (var log in data.Logs ?? new Core.WebApi.Response.RaidBoss.RaidBossLog[0])
            {
                // CreatedAt is read as seconds after Constant.UNIX_EPOCH and shown in device local
                // time as hours and minutes only, e.g. "14:05", with no date.
                var time = Constant.UNIX_EPOCH.AddSeconds(log.CreatedAt).ToLocalTime();
                _row(logWrapper, string.Format("{0:HH:mm} {1} {2:#,0}", time, log.Player.Name, log.Damage));
            }

            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        private void _row(Transform wrapper, string text)
        {
            var row = Instantiate(txtRowPref);
            // SetParent keeps the world scale, so the local scale is set back to 1.
            row.transform.SetParent(wrapper);
            row.transform.localScale = Vector3.one;
            row.text = text;
        }

        public void ClosePanel()
        {
            // isOpen and the modal flag stay set until the fade-out ends.
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }
    }
}
