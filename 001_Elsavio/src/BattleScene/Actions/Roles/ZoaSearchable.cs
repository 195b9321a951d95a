/*
 * Chooses one ally of the executor's current force whose energy is below maximum. If the buddy
 * character qualifies, only the buddy is used. Otherwise the other qualifying allies are sorted by
 * EnergyDamageAsc. IsBuddy keeps the result of the latest Search, and both overridden setters
 * ignore assigned values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Core.Game.Battle; using Elsavio.Core.Game.Battle.Action.Damage;
using Elsavio.Grid;

namespace Elsavio.BattleScene.Actions.Roles
{
	public class ZoaSearchable : AbstractSearchable
	{
		public uint BuddyCharacterID { get; set; }

		public override int? MaxTargetNum { get { return 1; } set { } }

		public override TargetSortType? SortType { get { return TargetSortType.EnergyDamageAsc; } set { } }

		public bool IsBuddy { get; private set; }

		public IEnumerable<IActionTarget> Search(IActionTargetFinder actionTargetFinder, IActionExecutor executor, ActionTargetingType[] targetingTypes)
		{
			// Allies at full energy are dropped here, so a full-energy buddy counts as absent.
			var targets = actionTargetFinder.GetAllTargets(executor.CurrentForce, targetingTypes).Where(t => t.Force == executor.CurrentForce && t.MaxEnergy > t.CurrentEnergy);
			var excutors = targets.Where(t => t.CharacterID == this.BuddyCharacterID);

			this.IsBuddy = excutors.Count() > 0;

			// Outside the buddy case, the executor is excluded from the candidates.
			return FilterTargets(actionTargetFinder, IsBuddy ? excutors : _sort(targets.Where(t => t.CharacterID != executor.CharacterID), executor.Force), executor.CurrentForce, targetingTypes);
		}
	}
}
