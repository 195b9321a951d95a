/*
 * Holds paired Previous and Current values for level, maximum stamina and experience ratio, so a
 * caller can show the before-and-after change next to the LevelUp flag.
 */
namespace Elsavio.Core.WebApi.Response.Players
{
    /// <summary>
    /// プレイヤー経験値を得た結果 (レベルアップと、それで開放されたコンテンツ)。
    /// </summary>
    public class AddPlayerExpResult
    {
        public float CurrentExpRatio { get; set; }
        public ushort CurrentMaxStamina { get; set; }
        public ushort CurrentPlayerLevel { get; set; }
        public bool LevelUp { get; set; }
        public uint[] OpenGameContentIDs { get; set; }
        public float PreviousExpRatio { get; set; }
        public ushort PreviousMaxStamina { get; set; }
        public ushort PreviousPlayerLevel { get; set; }
    }
}
