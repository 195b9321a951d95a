/*
 * Gacha entry-point kinds numbered 1 to 7; GachaEntryPoint.Category holds one of these values.
 */
namespace Elsavio.Core.Game.Gacha
{
    /// <summary>
    /// ガチャの入口の種類 (サーバは番号で送る)。Mujiji はチュートリアルと初回限定の召喚。
    /// </summary>
    public enum Category
    {
        Normal = 1,
        Hero = 2,
        Guild = 3,
        Vip = 4,
        Mujiji = 5,
        Event = 6,
        LuckyBag = 7,
    }
}
