/*
 * Kinds of limited-time event stored as a byte, with Hanboko as 1 and Arena as 2.
 */
namespace Elsavio.Core.Game.Event
{
    /// <summary>
    /// 期間限定イベントの種類。
    /// </summary>
    public enum EventType : byte
    {
        Hanboko = 1,
        Arena = 2,
    }
}
