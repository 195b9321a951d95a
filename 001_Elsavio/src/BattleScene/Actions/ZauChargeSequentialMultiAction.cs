/*
 * Uses the inherited charge setup, then sets the charge actable's ForwardIndex to 1. This runs
 * after base.PreProcess, so the setting is applied after the base setup finishes.
 */
using Elsavio.BattleScene.Actions.Roles;

namespace Elsavio.BattleScene.Actions
{
	/// <summary>
	/// ザウ チャージスキル
	/// </summary>
	public class ZauChargeSequentialMultiAction : ChargeSequentialMultiAction
	{
		public ZauChargeSequentialMultiAction(Core.WebApi.Response.Master.Action data)
			: base(data)
		{
		}

		public override void PreProcess(IActionExecutor executor, IActionTarget[] targetCandidates)
		{
			base.PreProcess(executor, targetCandidates);
			_chargeActable.ForwardIndex = 1;
		}
	}
}
