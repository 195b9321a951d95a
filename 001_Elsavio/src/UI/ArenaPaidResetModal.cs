/*
 * Serves as the shared base for paid arena resets: subclasses supply only the base gem price and
 * the server call. Open works out the price from the reset count, picks the enough or not-enough
 * layout and raises the modal flag. needGem carries that price to Decide, which checks the balance
 * again, lets only one request run at a time and closes the dialog when the answer comes. isOpen
 * gates the back-button handler.
 */
using Elsavio.Core.Game.Player;
using Elsavio.Core.WebApi.Response;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Elsavio.UI
{
    /// <summary>
    /// アリーナの有償リセットの確認。値段は基本ジェム数にその日のリセット回数の割増を掛けたもの。
    /// ジェムが足りなければ不足の表示にし、OK でジェム不足のモーダルを開く。足りれば OK でサーバに
    /// リセットを頼み、返ったステータス (減ったジェム) を PlayerInfo に入れてから OnReset を出す。
    /// </summary>
    public abstract class ArenaPaidResetModal : MonoBehaviour
    {
        [SerializeField] Text txtNeedGem;
        [SerializeField] GameObject enoughWrapper;
        [SerializeField] GameObject notEnoughWrapper;
        [SerializeField] BtnCommon btnOK;
        [SerializeField] BtnCommon btnCancel;

        public Subject<Unit> OnReset = new Subject<Unit>();

        bool isOpen;
        bool isRequesting;
        /// <summary>
        /// Set in Open and read in Decide, which compares it against the gem balance at the time of
        /// the tap.
        /// </summary>
        uint needGem;

        protected abstract uint BasePaymentGem { get; }

        // 成功ならリセット後のステータス、リセットできなかったなら null。
        protected abstract IObservable<PlayerStatus> RequestReset();

        void Start()
        {
            btnOK.OnEnableClick.Subscribe(_ => Decide());
            btnOK.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_BUY));
            btnCancel.OnEnableClick.Subscribe(_ => Close());
            btnCancel.OnPlaySE.Subscribe(_ => SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL));
            BackButtonController.Instance.OnCloseModal.Subscribe(_ =>
            {
                if (!isOpen) return;
                Close();
                SoundController.Instance.PlaySE(SoundController.SE_ID.ID_TAP_CLOSE_MODAL);
            }).AddTo(this);
        }

        protected void Open(ushort resetNum)
        {
            // RepeatablePaymentCalculator applies the per-reset increase to BasePaymentGem for the
            // given reset count; the result is what Decide checks and what the player sees.
            needGem = new RepeatablePaymentCalculator(BasePaymentGem).GetPaymentNum(resetNum);
            txtNeedGem.text = needGem.ToString();
            // The two wrappers are exact opposites, so one layout is visible at a time; a balance
            // equal to the price counts as enough.
            enoughWrapper.SetActive(PlayerInfo.Instance.HaveGem >= needGem);
            notEnoughWrapper.SetActive(PlayerInfo.Instance.HaveGem < needGem);
            isOpen = true;
            gameObject.SetActive(true);
            TweenA.Add(gameObject, 0.1f, 1f).From(0f);
            BackButtonController.Instance.IsModalOpen(true);
        }

        void Decide()
        {
            // The balance is checked again because it may have changed after Open; Close runs
            // first, so its IsModalOpen(false) comes before the gem modal opens.
            if (PlayerInfo.Instance.HaveGem < needGem)
            {
                Close();
                PlayerInfo.Instance.OpenNotEnoughGemModal();
                return;
            }
            // 二度押しで二度払わないよう、答えが来るまで次の OK は受けない。
            if (isRequesting) return;
            isRequesting = true;
            RequestReset().Subscribe(status =>
            {
                isRequesting = false;
                // A null status means the reset failed: PlayerInfo is not touched and OnReset does
                // not fire, but the dialog still closes.
                if (status != null)
                {
                    // PlayerInfo is updated before OnReset so listeners already see the lowered
                    // gem count.
                    PlayerInfo.Instance.UpdatePlayerStatus(status);
                    OnReset.OnNext(Unit.Default);
                }
                Close();
            });
        }

        void Close()
        {
            // The flags are cleared at once rather than after the fade, so a back press during the
            // fade-out passes over this modal.
            isOpen = false;
            BackButtonController.Instance.IsModalOpen(false);
            TweenA.Add(gameObject, 0.1f, 0f).Then(() => gameObject.SetActive(false));
        }
    }
}
