namespace Elsavio.Core.Game.Guild
{
    /// <summary>
    /// ギルドランク。協力ポイントで E から S へ上がる (GetRewardResponse のキーはこの値)。
    /// </summary>
    public enum GuildRank : byte
    {
        E = 1,
        D = 2,
        C = 3,
        B = 4,
        A = 5,
        S = 6,
    }
}
