/*
 * Supplies the cool-time reset request and its base gem price to ArenaPaidResetModal, and adds the
 * remaining cool time to the shown modal. OnRecoverCoolTime is the base class's OnReset under this
 * name.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Elsavio.Core.WebApi.Response;

namespace Elsavio.UI
{
    /// <summary>
    /// 対戦後の待ち時間の有償リセット (Arena/ResetCoolTime)。開いたときの残り時間を見せる。
    /// </summary>
    public class CoolTimeRecoverModal : ArenaPaidResetModal
    {
        [SerializeField] Text txtCoolTime;

        public IObservable<Unit> OnRecoverCoolTime { get { return OnReset; } }

        protected override uint BasePaymentGem { get { return Core.Game.Arena.Constant.BASE_PAYMENT_GEM_TO_RESET_COOL_TIME; } }

        protected override IObservable<PlayerStatus> RequestReset()
        {
            // A response with an error is turned into a null status.
            return GlobalContainer.RepositoryManager.PlayerArenaRepository.ResetCooltime().Select(res => res.Error == null ? res.PlayerStatus : null);
        }

        /// <summary>
        /// The time text is set before the base Open, so the modal shows with it already filled.
        /// </summary>
        public void Open(ushort recoverNum, string coolTime)
        {
            txtCoolTime.text = coolTime;
            base.Open(recoverNum);
        }
    }
}
