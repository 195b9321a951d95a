namespace Elsavio.Core.Game.Guild
{
    /// <summary>
    /// ギルド内の役職。
    /// </summary>
    public enum GuildRole : byte
    {
    }
}
