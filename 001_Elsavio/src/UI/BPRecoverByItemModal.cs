/*
 * Open stores the BP amount, shows the panel at once and loads the inventory in the background,
 * with the recover button disabled until the held count is known. Recover posts the stored amount
 * to "PlayerStatus/RecoverBPByItem", hands the returned status to PlayerInfo and closes. The
 * processing object covers both server waits, and isOpen gates the back-button handler as in the
 * other modals.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response;

namespace Elsavio.UI
{
    /// <summary>
    /// BP が足りないときに、ミニBP回復アイテムを使って BP を回復するか尋ねるモーダル。
    /// 必要な数と持っている数を見せ、足りていれば使える。回復後のステータスは PlayerInfo に渡す (BP の変化が各画面に流れる)。
    /// </summary>
    public class BPRecoverByItemModal : MonoBehaviour
    {
        [SerializeField] Text txtNeedNum;
        [SerializeField] Text txtHaveNum;
        [SerializeField] BtnCommon btnRecover;
        [SerializeField] BtnCommon btnClose;
        [SerializeField] GameObject processing;

        /// <summary>
        /// The amount asked for in Open; Recover sends it as Num.
        /// </summary>
        byte targetBP;
        bool isOpen;

        void Start()
        {
            btnRecover.OnEnableClick.Subscribe(_ => Recover());
            btnRecover.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_DEFAULT));
            btnClose.OnEnableClick.Subscribe(_ => Close());
            btnClose.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL));
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                Close();
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            }).AddTo(this);
        }

        public void Open(byte bp)
        {
            targetBP = bp;
            txtNeedNum.text = bp.ToString();
            // Disabled first so the button cannot be pressed before the held count is known.
            btnRecover.SetEnable(false);
            processing.SetActive(true);
            GlobalContainer.RepositoryManager.InventoryRepository.Get().Subscribe(inventory =>
            {
                processing.SetActive(false);
                // All matching inventory entries are added up as long, e.g. stacks of 3 and 2 give
                // 5; with no entries the total is 0, so the button is enabled only when bp is 0.
                var have = (inventory.PossessionObjects ?? new Core.WebApi.Response.Possession.PossessionObject[0])
                    .Where(p => p.ID == Core.Game.Item.Constant.MINI_BP_RECOVERY_ITEM_ID)
                    .Sum(p => (long)p.Num);
                txtHaveNum.text = have.ToString();
                btnRecover.SetEnable(have >= bp);
            });

            // The modal opens without waiting for the inventory answer.
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        void Recover()
        {
            processing.SetActive(true);
            // The body is a RecoverBPRequest with targetBP as Num, and the answer is read as the
            // new PlayerStatus.
            GlobalContainer.WebApiRequester.Post<RecoverBPRequest, PlayerStatus>("PlayerStatus/RecoverBPByItem", new RecoverBPRequest { Num = targetBP })
                .Subscribe(status =>
                {
                    processing.SetActive(false);
                    PlayerInfo.Instance.UpdatePlayerStatus(status);
                    Close();
                });
        }

        public void Close()
        {
            TweenA.Add(gameObject, 0.1f, 0f).Then(() =>
            {
                isOpen = false;
                gameObject.SetActive(false);
                BackButtonController.Instance.IsModalOpen(false);
            });
        }

        /// <summary>
        /// The request body, with the number of items to use.
        /// </summary>
        class RecoverBPRequest { public byte Num { get; set; } }
    }
}
