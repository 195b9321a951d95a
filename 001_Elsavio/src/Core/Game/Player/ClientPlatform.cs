namespace Elsavio.Core.Game.Player
{
    /// <summary>
    /// 端末のプラットフォーム。サーバへは byte の値で送る。
    /// </summary>
    public enum ClientPlatform : byte
    {
        iOS = 1,
        Android = 2,
    }
}
