/*
 * Content IDs numbered 1 to 7; GameContent stores each as a uint and matches on it.
 */
namespace Elsavio.Core.Game.GameContent
{
    /// <summary>
    /// レベルやチュートリアルの進行で開放されるコンテンツ。
    /// </summary>
    public enum GameContentID : uint
    {
        Arena = 1,
        Training = 2,
        Trial = 3,
        Expedition = 4,
        BeginnerGuild = 5,
        NormalGuild = 6,
        BackStory = 7,
    }
}
