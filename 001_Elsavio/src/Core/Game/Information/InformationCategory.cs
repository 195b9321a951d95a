namespace Elsavio.Core.Game.Information
{
    /// <summary>
    /// お知らせの種類。Reward と Present は受け取りで既読になり、他は種類ごとの既読で既読になる。
    /// </summary>
    public enum InformationCategory : byte
    {
        Important = 1,
        Event = 2,
        Campaign = 3,
        Apology = 4,
        Reward = 5,
        Present = 6,
    }
}
