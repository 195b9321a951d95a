/*
 * On Start, fetches the current expedition and the player's expedition state and draws both.
 * Starting sends the current expedition ID and redraws the treasures from the response. Tapping a
 * treasure receives the reward, refreshes the player status, and refetches the expedition, so a
 * higher level can show the level-up modal. The treasure list is always rebuilt from scratch.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Elsavio.Core.Game.Expedition;
using Elsavio.Core.WebApi.Response;

namespace Elsavio.UI
{
    /// <summary>
    /// シーン Expedition の root。今の遠征とそのレベル、宝箱を見せ、遠征に出発し、閉じた宝箱 (終わった遠征) を
    /// タップで開けて報酬を受け取る。遠征のレベルが上がればレベルアップを見せる。
    /// </summary>
    public class ExpeditionController : MonoBehaviour
    {
        [SerializeField] GameObject treasureWrapper;
        [SerializeField] BtnExpeditionTreasure treasurePref;
        [SerializeField] BtnCommon btnStart;
        [SerializeField] Text txtLevel;
        [SerializeField] GetRewardModal getRewardModal;
        [SerializeField] ExpeditionLevelUpModal levelUpModal;

        /// <summary>
        /// The expedition that the start button sends, taken from the latest fetch.
        /// </summary>
        uint expeditionId;
        /// <summary>
        /// Null until the first fetch, so the first display never counts as a level-up.
        /// </summary>
        byte? level;

        void Start()
        {
            btnStart.OnEnableClick.Subscribe(_ => StartExpedition());
            btnStart.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));
            Elsavio.Expedition.WebApiRequester.Get().Subscribe(res =>
            {
                ShowExpedition(res.CurrentExpedition);
                ShowPlayerExpedition(res.PlayerExpedition);
            }).AddTo(this);
        }

        void ShowExpedition(Elsavio.Core.WebApi.Response.Expedition.Expedition expedition)
        {
            // Example: a stored level of 3 and a fetched level of 4 open the modal with 3, the
            // level before the rise.
            if (level.HasValue && expedition.Level > level.Value)
            {
                levelUpModal.OpenModal(level.Value);
            }
            level = expedition.Level;
            expeditionId = expedition.ID;
            txtLevel.text = expedition.Level.ToString();
        }

        void ShowPlayerExpedition(PlayerExpedition playerExpedition)
        {
            // Starting is allowed only while no expedition is running, shown by ExpeditionID 0.
            btnStart.SetEnable(playerExpedition.ExpeditionID == 0);
            // Earlier treasures are destroyed, so each redraw shows only the latest states.
            foreach (Transform child in treasureWrapper.transform)
            {
                Destroy(child.gameObject);
            }
            foreach (var state in playerExpedition.TreasureStates)
            {
                var treasure = Instantiate(treasurePref);
                treasure.transform.SetParent(treasureWrapper.transform);
                treasure.transform.localScale = Vector3.one;
                treasure.SetTreasureState(state);
                // Each treasure starts disabled. Closed ones of any grade also start shaking.
                treasure.SetEnable(false);
                if (state == TreasureState.GoldClose || state == TreasureState.SilverClose || state == TreasureState.BronzeClose)
                {
                    treasure.StartShake();
                }
                // Captures this iteration's treasure, so each tap receives for its own box.
                treasure.OnEnableClick.Subscribe(_ => ReceiveReward(treasure));
                treasure.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));
            }
        }

        void StartExpedition()
        {
            // Disabled before the request, so a second tap cannot start twice.
            // ShowPlayerExpedition sets the state again from the response.
            btnStart.SetEnable(false);
            Elsavio.Expedition.WebApiRequester.Start(expeditionId)
                .Subscribe(res => ShowPlayerExpedition(res.PlayerExpedition)).AddTo(this);
        }

        /// <summary>
        /// 宝箱を開けて報酬を見せる。ゴールドと持ち物はサーバから読み直し、遠征を取り直してレベルの上昇を見る。
        /// </summary>
        void ReceiveReward(BtnExpeditionTreasure treasure)
        {
            // Disabled at once so the same box cannot be received twice while the request is
            // pending.
            treasure.SetEnable(false);
            Elsavio.Expedition.WebApiRequester.ReceiveReward().Subscribe(res =>
            {
                treasure.OpenTreasure();
                getRewardModal.OpenModal(res.Rewards);
                // The start button is re-evaluated because the response may leave no expedition
                // running.
                btnStart.SetEnable(res.PlayerExpedition.ExpeditionID == 0);
                PlayerInfo.Instance.UpdatePlayerStatus();
                // The refetch goes through ShowExpedition, which compares against the stored level
                // and opens the level-up modal on a rise.
                Elsavio.Expedition.WebApiRequester.Get().Subscribe(get => ShowExpedition(get.CurrentExpedition)).AddTo(this);
            }).AddTo(this);
        }
    }
}
