/*
 * A bounded integer whose Current stays between 0 and Max, used for values such as HP and energy.
 */
namespace Elsavio.BattleScene
{
    /// <summary>
    /// 上限のある値 (HP、エナジー、状態効果の耐久)。現在値は 0 から Max の間に収まる。
    /// </summary>
    public class ChangeableValue
    {
        public int Max { get; protected set; }
        public int Current { get; protected set; }

        public ChangeableValue()
        {
        }

        /// <summary>
        /// The initial value is added to 0 through _changeCurrent, so it is clamped too. Example:
        /// max 100 with current 150 starts at 100.
        /// </summary>
        public ChangeableValue(int max, int current)
        {
            Max = max;
            _changeCurrent(current);
        }

        public void Add(int delta)
        {
            _changeCurrent(delta);
        }

        /// <summary>
        /// ignoreMax のときは上限で止めない (下限 0 は常に守る)。
        /// </summary>
        protected void _changeCurrent(int delta, bool ignoreMax = false)
        {
            // Adding as long keeps int.MaxValue + 1 from wrapping negative before it is capped at
            // Max.
            var value = (long)Current + delta;
            if (!ignoreMax && value > Max) value = Max;
            Current = value < 0 ? 0 : (int)value;
        }
    }
}
