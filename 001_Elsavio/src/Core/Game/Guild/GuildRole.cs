namespace Elsavio.Core.Game.Guild
{
    /// <summary>
    /// ギルド内の役職。
    /// </summary>
    public enum GuildRole : byte
    {
        Leader = 1,
        Executive = 2,
        Member = 3,
    }
}
