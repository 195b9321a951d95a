/*
 * Static hand-off between menu screens and the battle scene. Each TransitTo method records the
 * category, the content ID, the party, the rental character, the story-skip flag and the BP
 * payment, then loads "BattleScene", whose controller reads them to build its start request. The
 * setters are private and only _transit writes them, so values stay until the next transit.
 */
using Elsavio.Core.Game.Battle;
using Elsavio.UI;

namespace Elsavio.BattleScene.Bridge
{
    /// <summary>
    /// 画面からバトルへの橋渡し。バトルの種類 (Category)、内容の ID (ステージ、対戦相手のプレイヤー、レイドボス)、
    /// 部隊、借りたキャラクター、支払う BP、ストーリーを飛ばすかをここに置いてシーン "BattleScene" を読み込み、
    /// バトルのシーンはここから読む。
    /// </summary>
    public static class Transition
    {
        public static BattleCategory Category { get; private set; }
        public static uint ID { get; private set; }
        public static uint[] PlayerCharacterIDs { get; private set; }
        public static uint? MercenaryID { get; private set; }
        public static bool IsStorySkip { get; private set; }
        public static byte UseBP { get; private set; }

        public static void TransitToTutorialBattle()
        {
            // The tutorial passes ID 0, an empty party, no rental character and no BP.
            _transit(BattleCategory.Tutorial, 0, new uint[0], null, false, 0);
        }

        public static void TransitToStoryBattle(uint stageID, uint[] playerCharacterIDs, bool isStorySkip, uint? mercenaryID)
        {
            // Story is the only entry that can set IsStorySkip to true.
            _transit(BattleCategory.Story, stageID, playerCharacterIDs, mercenaryID, isStorySkip, 0);
        }

        public static void TransitToArenaBattle(uint opponentPlayerID, uint[] playerCharacterIDs, uint? mercenaryID)
        {
            _transit(BattleCategory.Arena, opponentPlayerID, playerCharacterIDs, mercenaryID, false, 0);
        }

        public static void TransitToArenaEventBattle(uint opponentPlayerID, uint[] playerCharacterIDs, uint? mercenaryID)
        {
            _transit(BattleCategory.ArenaEvent, opponentPlayerID, playerCharacterIDs, mercenaryID, false, 0);
        }

        public static void TransitToTrialBattle(uint stageID, uint[] playerCharacterIDs, uint? mercenaryID)
        {
            _transit(BattleCategory.Trial, stageID, playerCharacterIDs, mercenaryID, false, 0);
        }

        public static void TransitToTrainingBattle(uint stageID, uint[] playerCharacterIDs, uint? mercenaryID)
        {
            _transit(BattleCategory.Training, stageID, playerCharacterIDs, mercenaryID, false, 0);
        }

        public static void TransitToHanbokoEventBattle(uint raidBossID, uint[] playerCharacterIDs, byte useBP)
        {
            // This is the only entry that takes a BP payment, and it never has a rental character.
            _transit(BattleCategory.HanbokoEvent, raidBossID, playerCharacterIDs, null, false, useBP);
        }

        private static void _transit(BattleCategory category, uint id, uint[] playerCharacterIDs, uint? mercenaryID, bool isStorySkip, byte useBP)
        {
            Category = category;
            ID = id;
            PlayerCharacterIDs = playerCharacterIDs;
            MercenaryID = mercenaryID;
            IsStorySkip = isStorySkip;
            UseBP = useBP;
            // All values are stored before the scene load, so the battle scene reads this call's
            // values.
            UILoading.Instance.LoadScene("BattleScene");
        }
    }
}
