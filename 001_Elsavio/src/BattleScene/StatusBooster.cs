/*
 * Keeps additive percentage factors; each stat query adds that stat's percentages to a base of 100
 * and scales the given value, so the order of addition does not matter.
 */
using System.Collections.Generic;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// 能力値を百分率で増減する要因の集まり。要因の値は足し合わされる (Attack 20 と -50 なら 70%)。
    /// </summary>
    public class StatusBooster
    {
        public struct Factor
        {
            public int Attack;
            public int Armor;
            public int Speed;
        }

        private readonly List<Factor> _factors = new List<Factor>();

        public void Add(Factor factor)
        {
            _factors.Add(factor);
        }

        public void Remove(Factor factor)
        {
            // Struct equality compares fields, so this drops the first factor with the same three
            // values.
            _factors.Remove(factor);
        }

        public int Attack(int value)
        {
            return _apply(value, f => f.Attack);
        }

        public int Armor(int value)
        {
            return _apply(value, f => f.Armor);
        }

        public int Speed(int value)
        {
            return _apply(value, f => f.Speed);
        }

        private int _apply(int value, System.Func<Factor, int> percent)
        {
            var total = 100;
            foreach (var factor in _factors)
            {
                total += percent(factor);
            }
            // Integer division truncates: value 50 with +20 and -50 gives 50*70/100 = 35; a total
            // below zero, such as from -150, yields 0.
            return System.Math.Max(0, value * total / 100);
        }
    }
}
