/*
 * Tracks a hit-point value that starts at its maximum and can be lowered by damage, refilled to
 * the maximum, or drained to zero.
 */
namespace Elsavio.BattleScene
{
    public class AttributeHP : ChangeableValue
    {
        #region Constructor

        public AttributeHP(int maxHp)
        {
            Max = maxHp;
            Current = Max;
        }

        #endregion

        #region Publics

        public void Damage(int damage)
        {
            this._changeCurrent(-damage);
        }

        public void Reset()
        {
            // Current is zeroed first, so adding Max afterwards leaves the value full.
            this.Current = 0;
            this._changeCurrent(this.Max, true);
        }

        public void Clean()
        {
            // Damage equal to the current value drains it to zero, and nothing happens when it is
            // already at zero or below.
            if (Current > 0) Damage(Current);
        }

        #endregion
    }
}
