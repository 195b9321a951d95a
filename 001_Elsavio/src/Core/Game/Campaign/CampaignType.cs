namespace Elsavio.Core.Game.Campaign
{
    /// <summary>
    /// キャンペーンの種類 (サーバの値をそのまま持つ。画面はまだどの値も読まない)。
    /// </summary>
    public enum CampaignType
    {
    }
}
