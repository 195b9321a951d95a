/*
 * Maps a master action's ClassID to a concrete action class and applies the level. BuildAll does
 * this for a character's two action slots, looking each one up in the character master.
 */
using Elsavio.Core.WebApi.Response.Master;

namespace Elsavio.BattleScene.Actions
{
    /// <summary>
    /// マスタの行動を、その ClassID の行動クラスにして作る (AttributeBuilder と同じやり方)。
    /// ClassID 1〜7 のほかは null。
    /// </summary>
    public class ActionBuilder
    {
        public static AbstractAction Build(Action data, ushort level)
        {
            AbstractAction action = null;
            switch (data.ClassID)
            {
                case 1: action = new AttractedAttack(data); break;
                case 2: action = new RoundtripAttack(data); break;
                case 3: action = new SimonActiveAction(data); break;
                case 4: action = new TsukiyoActiveAction(data); break;
                case 5: action = new ZauChargeSequentialMultiAction(data); break;
                case 6: action = new ZauDefenseAction(data); break;
                case 7: action = new ZoaEnergyAction(data); break;
            }
            // An unknown ClassID returns null, and no level is set.
            if (action != null)
            {
                action.Level = level;
            }
            return action;
        }

        /// <summary>
        /// キャラクターの通常の行動 (ActionID1) とアクティブスキル (ActionID2)。レベルは actionLevels をスキル番号で引く
        /// (無ければ 1)。ID 0 の行動は無し。
        /// </summary>
        public static AbstractAction[] BuildAll(Core.WebApi.Response.Master.Character master, ushort[] actionLevels)
        {
            var ids = new[] { master.ActionID1, master.ActionID2 };
            // There are always two slots; a slot stays null for ID 0 or for an unknown ClassID.
            var actions = new AbstractAction[ids.Length];
            for (var i = 0; i < ids.Length; i++)
            {
                if (ids[i] == 0) continue;
                // Index 0 of actionLevels is skipped. Example: {0, 3, 5} gives levels 3 and 5, and
                // {0, 3} gives levels 3 and 1.
                var level = actionLevels != null && actionLevels.Length > i + 1 ? actionLevels[i + 1] : (ushort)1;
                actions[i] = Build(GlobalContainer.MasterManager.CharacterMaster.GetAction(ids[i]), level);
            }
            return actions;
        }
    }
}
