namespace Elsavio.Grid
{
    /// <summary>
    /// バトルのグリッド上の位置。
    /// </summary>
    public struct GridPosition
    {
        public readonly int HorizontalIndex;

        public GridPosition(int horizontalIndex)
        {
            HorizontalIndex = horizontalIndex;
        }
    }
}
