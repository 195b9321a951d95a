/*
 * Chooses allies of the executor's current force as targets. If the buddy character is among them,
 * the buddy and the executor themselves are used, with a cap of two. Otherwise other allies are
 * sorted front-first, with a cap of one. MaxTargetNum reads IsBuddy, so the cap follows the most
 * recent Search, and both setters ignore assigned values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elsavio.Core.Game.Battle; using Elsavio.Core.Game.Battle.Action.Damage;
using Elsavio.Grid;

namespace Elsavio.BattleScene.Actions.Roles
{
	public class ZauSearchable : AbstractSearchable
	{
		public uint BuddyCharacterID { get; set; }

		public override int? MaxTargetNum { get { return IsBuddy ? 2 : 1; } set { } }

		public override TargetSortType? SortType { get { return TargetSortType.OwnForcePositionFront; } set { } }

		public bool IsBuddy { get; private set; }

		public IEnumerable<IActionTarget> Search(IActionTargetFinder actionTargetFinder, IActionExecutor executor, ActionTargetingType[] targetingTypes)
		{
			var targets = actionTargetFinder.GetAllTargets(executor.CurrentForce, targetingTypes).Where(t => t.Force == executor.CurrentForce);
			var excutors = targets.Where(t => t.CharacterID == this.BuddyCharacterID || t.CharacterID == executor.CharacterID);

			// Set before FilterTargets runs, so MaxTargetNum already reflects this search.
			this.IsBuddy = excutors.Where(t => t.CharacterID == this.BuddyCharacterID).Count() > 0;
			return FilterTargets(actionTargetFinder, IsBuddy ? excutors : _sort(targets.Where(t => t.CharacterID != executor.CharacterID), executor.Force), executor.CurrentForce, targetingTypes);
		}
	}
}
