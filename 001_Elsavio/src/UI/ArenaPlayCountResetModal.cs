/*
 * Resets the daily battle count through the arena repository. It supplies the base gem constant,
 * turns the reset response into a player status and makes the protected Open and the OnReset
 * stream public.
 */
using UniRx;
using Elsavio.Core.WebApi.Response;

namespace Elsavio.UI
{
    /// <summary>
    /// 一日の対戦回数を使い切ったときの、回数の有償リセット (Arena/ResetBattleNum)。
    /// </summary>
    public class ArenaPlayCountResetModal : ArenaPaidResetModal
    {
        public IObservable<Unit> OnResetPlayCount { get { return OnReset; } }

        protected override uint BasePaymentGem { get { return Core.Game.Arena.Constant.BASE_PAYMENT_GEM_TO_RESET_BATTLE_NUM; } }

        protected override IObservable<PlayerStatus> RequestReset()
        {
            // A response that carries an Error becomes null, which the base Decide treats as a
            // failed reset.
            return GlobalContainer.RepositoryManager.PlayerArenaRepository.ResetPlayNum().Select(res => res.Error == null ? res.PlayerStatus : null);
        }

        public void Open(ushort resetNum)
        {
            base.Open(resetNum);
        }
    }
}
