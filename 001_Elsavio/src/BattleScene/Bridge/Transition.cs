using Elsavio.UI;

namespace Elsavio.BattleScene.Bridge
{
    /// <summary>
    /// 画面からバトルへの橋渡し。バトルの種類と条件をここに置いてシーン "BattleScene" を読み込み、
    /// バトルのシーンはここから読む。
    /// </summary>
    public static class Transition
    {
        public enum BattleKind
        {
            Tutorial,
            Story,
            Arena,
            ArenaEvent,
            Trial,
            Training,
            HanbokoEvent,
        }

        public static BattleKind Kind { get; private set; }
        // ステージ、対戦相手のプレイヤー、レイドボスのいずれかの ID
        public static uint ID { get; private set; }
        public static uint[] PlayerCharacterIDs { get; private set; }
        public static uint? MercenaryID { get; private set; }
        public static bool IsStorySkip { get; private set; }
        public static byte UseBP { get; private set; }

        public static void TransitToTutorialBattle()
        {
            _transit(BattleKind.Tutorial, 0, new uint[0], null, false, 0);
        }

        public static void TransitToStoryBattle(uint stageID, uint[] playerCharacterIDs, bool isStorySkip, uint? mercenaryID)
        {
            _transit(BattleKind.Story, stageID, playerCharacterIDs, mercenaryID, isStorySkip, 0);
        }

        public static void TransitToArenaBattle(uint opponentPlayerID, uint[] playerCharacterIDs, uint? mercenaryID)
        {
            _transit(BattleKind.Arena, opponentPlayerID, playerCharacterIDs, mercenaryID, false, 0);
        }

        public static void TransitToArenaEventBattle(uint opponentPlayerID, uint[] playerCharacterIDs, uint? mercenaryID)
        {
            _transit(BattleKind.ArenaEvent, opponentPlayerID, playerCharacterIDs, mercenaryID, false, 0);
        }

        public static void TransitToTrialBattle(uint stageID, uint[] playerCharacterIDs, uint? mercenaryID)
        {
            _transit(BattleKind.Trial, stageID, playerCharacterIDs, mercenaryID, false, 0);
        }

        public static void TransitToTrainingBattle(uint stageID, uint[] playerCharacterIDs, uint? mercenaryID)
        {
            _transit(BattleKind.Training, stageID, playerCharacterIDs, mercenaryID, false, 0);
        }

        public static void TransitToHanbokoEventBattle(uint raidBossID, uint[] playerCharacterIDs, byte useBP)
        {
            _transit(BattleKind.HanbokoEvent, raidBossID, playerCharacterIDs, null, false, useBP);
        }

        private static void _transit(BattleKind kind, uint id, uint[] playerCharacterIDs, uint? mercenaryID, bool isStorySkip, byte useBP)
        {
            Kind = kind;
            ID = id;
            PlayerCharacterIDs = playerCharacterIDs;
            MercenaryID = mercenaryID;
            IsStorySkip = isStorySkip;
            UseBP = useBP;
            UILoading.Instance.LoadScene("BattleScene");
        }
    }
}
