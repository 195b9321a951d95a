/*
 * Runs a defense action whose attribute parameters are weakened when the buddy character is not
 * found. GetTargets searches through a ZauSearchable seeded with the buddy ID. Execute reads that
 * searcher's IsBuddy flag to choose a multiplier, either 1 or the _arg2 percentage. It scales
 * every value in the level-driven attribute map by that multiplier and sends one action event per
 * target.
 */
using System.Collections.Generic;
using Elsavio.BattleScene.Actions.Roles;
using Elsavio.Core.WebApi.Response.Master;
using UniLinq;

namespace Elsavio.BattleScene.Actions
{
    public class ZauDefenseAction : AbstractAction
    {
        private ZauSearchable _zauSearchable;

        public ZauDefenseAction(Action data) : base(data)
        {
            _zauSearchable = new ZauSearchable
            {
                BuddyCharacterID = _buddyCharacterID
            };
        }

        private uint _buddyCharacterID
        {
            get { return (uint)this._arg1; }
        }

        private float _noBuddyRatio
        {
            // _arg2 is a percentage, so 60 gives 0.6.
            get { return this._arg2 / 100f; }
        }

        public override IActionTarget[] GetTargets(IActionTargetFinder actionTargetFinder, IActionExecutor executor)
        {
            return this._zauSearchable.Search(actionTargetFinder, executor, GetTargetingTypes()).ToArray();
        }

        public override void Execute(IActionTargetFinder actionTargetFinder, IActionExecutor executor, IActionTarget[] targets)
        {
            // With the buddy the values stay at full strength; without it, _arg2 = 60 turns an
            // attribute value of 200 into 120.
            var param = _zauSearchable.IsBuddy ? 1F : _noBuddyRatio;

            var attributeIdToLevelDrivenAttributeParamMap = _getAttributeIdToLevelDrivenAttributeParamMap();
            // The keys are copied into an array first so the loop can write back into the map
            // without enumerating the key collection it is changing.
            var attributeIds = new uint[attributeIdToLevelDrivenAttributeParamMap.Keys.Count];
            attributeIdToLevelDrivenAttributeParamMap.Keys.CopyTo(attributeIds, 0);

            foreach (var attributeId in attributeIds)
            {
                var attributeValue = attributeIdToLevelDrivenAttributeParamMap[attributeId];
                attributeIdToLevelDrivenAttributeParamMap[attributeId] = attributeValue * param;
            }

            foreach (var target in targets)
            {
                var actionEvent = new ActionEvent(MainActionID, executor, target, true, Level);
                // An empty map is not attached to the event, and the same scaled map is passed for
                // every target.
                if (attributeIdToLevelDrivenAttributeParamMap.Count > 0)
                {
                    actionEvent.SetAttributeIDToLevelDrivenAttributeparamMap(attributeIdToLevelDrivenAttributeParamMap);
                }
                target.ReceiveActionEvent(actionEvent);
            }
        }
    }
}
