namespace Elsavio.UI
{
    /// <summary>
    /// 効果音 ID の名前。
    /// </summary>
    public static class ConstantSE
    {
        public enum SE : uint
        {
            BTN_067 = 2001067,  // ステージ・エピソードの選択
        }
    }
}
