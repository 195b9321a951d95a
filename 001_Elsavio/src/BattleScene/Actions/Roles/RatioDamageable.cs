/*
 * Converts damage given as fractions of a target's maximum HP and energy into whole-number amounts
 * and hands them to the inherited Damage method. The multi-target form calls the single-target
 * form once per target, and the base class gets null for its first two constructor arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Elsavio.Core.Game.Battle; using Elsavio.Core.Game.Battle.Action.Damage; 


namespace Elsavio.BattleScene.Actions.Roles
{
	public class RatioDamageable : Damageable
	{
		public RatioDamageable(TargetStateID? targetStateId, Dictionary<uint, float> attributeIdToLevelDrivenAttributeParamMap, uint? hitCharacterEffectId, uint? hitSoundId, ushort actionLevel)
			: base(null, null, targetStateId, attributeIdToLevelDrivenAttributeParamMap, hitCharacterEffectId, hitSoundId, actionLevel)
		{
		}

		public void RatioDamageMulti(uint? actionId, IActionExecutor executor, IEnumerable<IActionTarget> targets, bool isEventFromAction, float? hpDamageRatio, float? energyDamageRatio)
		{
			// Loops over a list copy, so the caller's sequence is fully enumerated before any
			// damage is applied.
			foreach (var target in new List<IActionTarget>(targets))
			{
				RatioDamage(actionId, executor, target, isEventFromAction, hpDamageRatio, energyDamageRatio);
			}
		}

		public void RatioDamage(uint? actionId, IActionExecutor executor, IActionTarget target, bool isEventFromAction, float? hpDamageRatio, float? energyDamageRatio)
		{
			var hpDamage = hpDamageRatio.HasValue ? (float?)target.MaxHP * hpDamageRatio.Value : null;
			// The int cast truncates toward zero: MaxHP 250 with ratio 0.1 gives 25, and ratio
			// 0.003 gives 0.75, which becomes 0. A null ratio stays null, so Damage gets no amount
			// for that stat.
			var hpDamageInt = hpDamage.HasValue ? (int?)hpDamage.Value : null;

			var energyDamage = energyDamageRatio.HasValue ? (float?)target.MaxEnergy * energyDamageRatio.Value : null;
			var energyDamageInt = energyDamage.HasValue ? (int?)energyDamage.Value : null;

			Damage(actionId, executor, target, isEventFromAction, hpDamageInt, energyDamageInt);
		}
	}
}
