/*
 * Overrides stats with fixed values; only Armor is supported, and factors whose Armor is null are
 * ignored.
 */
using System.Collections.Generic;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// 能力値を決まった値に固定する要因の集まり。後から加わった要因が勝つ。
    /// </summary>
    public class StatusForceSetter
    {
        public struct Factor
        {
            public int? Armor;
        }

        private readonly List<Factor> _factors = new List<Factor>();

        public void Add(Factor factor)
        {
            _factors.Add(factor);
        }

        public void Remove(Factor factor)
        {
            _factors.Remove(factor);
        }

        public int Armor(int value)
        {
            var factor = _factors.FindLast(f => f.Armor.HasValue);
            // With no match FindLast returns a default Factor whose Armor is null, so the passed
            // value comes back unchanged.
            return factor.Armor ?? value;
        }
    }
}
