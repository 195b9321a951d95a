/*
 * Immutable value type wrapping one horizontal index; the readonly field is set only by the
 * constructor.
 */
namespace Elsavio.Grid
{
    /// <summary>
    /// バトルのグリッド上の位置 (左端が 0 の横の升目)。
    /// </summary>
    public struct GridPosition
    {
        public readonly ushort HorizontalIndex;

        public GridPosition(ushort horizontalIndex)
        {
            HorizontalIndex = horizontalIndex;
        }
    }
}
