/*
 * Shows one of three raid-boss reward explanations in a modal. OpenPanel selects the title by kind
 * and clears rows left from a previous opening. It then adds one SellItem per reward for kinds 0
 * and 1, and one text line per tier for kinds 0 and 2. Finally it fades in and registers the
 * modal. Closing fades out over 0.1 s and clears isOpen and the modal flag when done, and the back
 * key acts only while isOpen is set.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.UI
{
    /// <summary>
    /// レイドボスの報酬の説明。kind 0: 討伐と与ダメージの報酬 (与ダメージ割合ごとの倍率つき)、1: 発見の報酬、2: 参加人数ごとのギルドポイント。
    /// </summary>
    public class RewardDetailPanel : MonoBehaviour
    {
        [SerializeField] GameObject[] titleList;
        [SerializeField] Transform rewardWrapper;
        [SerializeField] SellItem rewardItemPref;
        [SerializeField] Transform tierWrapper;
        [SerializeField] Text txtTierPref;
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

        public void OpenPanel(BossDetailPanel.BossBattleData data, int kind)
        {
            // Exactly one title is active when kind is a valid index. Any other kind leaves all
            // titles off.
            for (var i = 0; i < titleList.Length; i++)
            {
                titleList[i].SetActive(i == kind);
            }
            foreach (Transform child in rewardWrapper) Destroy(child.gameObject);
            foreach (Transform child in tierWrapper) Destroy(child.gameObject);

            var boss = data.RaidBoss;
            // Kind 0 uses EntryRewards and kind 1 DiscoveryRewards. Kind 2, any other kind, or a
            // null list falls back to an empty array, so no items are added.
            foreach (var reward in (kind == 0 ? boss.EntryRewards : kind == 1 ? boss.DiscoveryRewards : null) ?? new PossessionObject[0])
            {
                var item = Instantiate(rewardItemPref);
                item.transform.SetParent(rewardWrapper);
                item.transform.localScale = Vector3.one;
                item.SetSellItem(reward);
            }
            if (kind == 0)
            {
                foreach (var pair in data.DamageRatioMap)
                {
                    // Key is a damage ratio shown as a percent with at most one decimal; value is
                    // the multiplier. For example, 0.05 and 2 give "5% x2", and 0.125 shows as
                    // "12.5%".
                    _tier(string.Format("{0:0.#}% x{1}", pair.Key * 100, pair.Value));
                }
            }
            else if (kind == 2)
            {
                foreach (var pair in data.GuildPointMap)
                {
                    // Key is the participant count and value the guild points, e.g. 10 and 1500
                    // give "10+ 1,500".
                    _tier(string.Format("{0}+ {1:#,0}", pair.Key, pair.Value));
                }
            }

            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        /// <summary>
        /// Adds one tier line from the prefab under tierWrapper, with the scale reset after
        /// parenting.
        /// </summary>
        private void _tier(string text)
        {
            var line = Instantiate(txtTierPref);
            line.transform.SetParent(tierWrapper);
            line.transform.localScale = Vector3.one;
            line.text = text;
        }

        public void ClosePanel()
        {
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }
    }
}
