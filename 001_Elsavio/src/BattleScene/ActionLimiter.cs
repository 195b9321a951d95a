/*
 * Holds the limiting factors that status effects add and remove; the character is fully limited
 * while any factor with AllAction set remains in the list.
 */
using System.Collections.Generic;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// 行動を封じる要因の集まり。AllAction の要因が一つでもあれば、そのキャラクターは何もしない。
    /// </summary>
    public class ActionLimiter
    {
        public struct Factor
        {
            public bool AllAction;
        }

        private readonly List<Factor> _factors = new List<Factor>();

        public void Add(Factor factor)
        {
            _factors.Add(factor);
        }

        public void Remove(Factor factor)
        {
            // Removes one matching factor by value, so two identical factors need two removals.
            _factors.Remove(factor);
        }

        public bool IsAllActionLimited
        {
            get { return _factors.Exists(f => f.AllAction); }
        }
    }
}
