namespace Elsavio
{
    /// <summary>
    /// 進捗状況
    /// </summary>
    public struct ProgressStatus
    {
        /// <summary>
        /// 現在の値
        /// </summary>
        public readonly uint Current;

        /// <summary>
        /// 最大値
        /// </summary>
        public readonly uint Max;

        /// <summary>
        /// Values are stored as given; nothing checks Current against Max.
        /// </summary>
        public ProgressStatus(uint current, uint max)
        {
            this.Current = current;
            this.Max = max;
        }
    }
}
