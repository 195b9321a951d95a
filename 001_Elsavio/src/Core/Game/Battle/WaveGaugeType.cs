namespace Elsavio.Core.Game.Battle
{
    /// <summary>
    /// ウェーブ表示のゲージの種類 (AdditionalInformation.WaveGaugeType)。
    /// </summary>
    public enum WaveGaugeType
    {
        Normal = 1,
        Boss,
    }
}
