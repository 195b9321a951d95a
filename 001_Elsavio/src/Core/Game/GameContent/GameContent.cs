/*
 * Keeps a fixed table of unlockable content, each entry with the player level and tutorial step it
 * needs, and answers two questions from it: whether one content is open for a given level and
 * step, and which contents a level-up has just reached. The constructor is private, so the entries
 * in ALL are the only instances.
 */
using System.Linq;

namespace Elsavio.Core.Game.GameContent
{
    /// <summary>
    /// コンテンツと、それが開放されるプレイヤーレベルとチュートリアルの段階。
    /// </summary>
    public class GameContent
    {
        /// <summary>
        /// Every entry needs TutorialStep.MainFlowStart, and the levels run 5, 8, 10, 12, 15, 20,
        /// 25; there is one entry for each of the seven GameContentID values.
        /// </summary>
        private static readonly GameContent[] ALL = {
            new GameContent(GameContentID.BeginnerGuild, 5, TutorialStep.MainFlowStart),
            new GameContent(GameContentID.Arena, 8, TutorialStep.MainFlowStart),
            new GameContent(GameContentID.Training, 10, TutorialStep.MainFlowStart),
            new GameContent(GameContentID.BackStory, 12, TutorialStep.MainFlowStart),
            new GameContent(GameContentID.Trial, 15, TutorialStep.MainFlowStart),
            new GameContent(GameContentID.Expedition, 20, TutorialStep.MainFlowStart),
            new GameContent(GameContentID.NormalGuild, 25, TutorialStep.MainFlowStart),
        };

        public readonly uint ID;
        public readonly ushort NecessaryPlayerLevel;
        public readonly TutorialStep NecessaryTutorialStep;

        private GameContent(GameContentID id, ushort necessaryPlayerLevel, TutorialStep necessaryTutorialStep)
        {
            ID = (uint)id;
            NecessaryPlayerLevel = necessaryPlayerLevel;
            NecessaryTutorialStep = necessaryTutorialStep;
        }

        public static bool IsOpen(GameContentID id, ushort playerLevel, TutorialStep tutorialStep)
        {
            // First throws InvalidOperationException if no entry has this ID, so each new
            // GameContentID needs a matching row in ALL.
            var content = ALL.First(c => c.ID == (uint)id);
            // Both conditions must hold: Arena at level 8 with MainFlowStart is open, while level
            // 7 with the same step is not.
            return playerLevel >= content.NecessaryPlayerLevel && tutorialStep >= content.NecessaryTutorialStep;
        }

        /// <summary>
        /// レベルが previousLevel から currentLevel に上がって開放レベルに届いたコンテンツ。
        /// </summary>
        public static GameContent[] ReachedBetween(ushort previousLevel, ushort currentLevel)
        {
            // The lower bound is exclusive and the upper inclusive, so going from 7 to 10 returns
            // Arena (8) and Training (10), and equal levels return an empty array.
            return ALL.Where(c => c.NecessaryPlayerLevel > previousLevel && c.NecessaryPlayerLevel <= currentLevel).ToArray();
        }
    }
}
