namespace Elsavio.Core.Game.Guild
{
    /// <summary>
    /// ギルドの種類: 初心者ギルド、誰でも入れる通常ギルド、申請制の通常ギルド。
    /// </summary>
    public enum GuildCategory : byte
    {
        Beginner = 1,
        NormalOpen = 2,
        NormalClose = 3,
    }
}
