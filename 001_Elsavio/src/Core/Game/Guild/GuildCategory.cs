/*
 * Guild kinds stored as a byte, numbered 1 to 3; Guild.Category holds one.
 */
namespace Elsavio.Core.Game.Guild
{
    /// <summary>
    /// ギルドの種類: 初心者ギルド、誰でも入れるギルド、申請制のギルド。
    /// </summary>
    public enum GuildCategory : byte
    {
        Beginner = 1,
        NormalOpen = 2,
        NormalClose = 3,
    }
}
