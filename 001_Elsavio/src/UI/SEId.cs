namespace Elsavio.UI
{
    /// <summary>
    /// 効果音の ID (名前の数字が ID)。
    /// </summary>
    public static class SEId
    {
        public const uint SE_2001001 = 2001001;
    }
}
