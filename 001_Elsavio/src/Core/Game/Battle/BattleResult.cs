/*
 * Plain settable data for one finished battle: the outcome, counters, ally state after battle, the
 * wave in progress with each enemy's starting and remaining HP, and timed ally actions.
 */
namespace Elsavio.Core.Game.Battle
{
    /// <summary>
    /// クライアントで計算したバトルの結果。msgpack に詰め、暗号化して Battle/FinishBattle に送る。
    /// </summary>
    public class BattleResult
    {
        public VictoryOrDefeat VictoryOrDefeat { get; set; }
        public byte Rank { get; set; }
        public AfterBattlePlayerCharacter[] AfterBattlePlayerCharacters { get; set; }
        /// <summary>
        /// There is only one Wave, so enemy HP is reported for the wave in progress and for no
        /// earlier wave.
        /// </summary>
        public Wave CurrentWave { get; set; }
        public byte CurrentWaveNo { get; set; }
        public ushort DefeatingNum { get; set; }
        public uint Damage { get; set; }
        public ActionTiming[] ActionTimings { get; set; }

        public class Wave
        {
            public EnemyCharacterState[] EnemyCharacterStates { get; set; }
        }

        public class EnemyCharacterState
        {
            /// <summary>
            /// A uint like CharacterHP.InitialHP, the value recorded when a character enters
            /// battle.
            /// </summary>
            public uint InitialHP { get; set; }
            public uint RemainingHP { get; set; }
        }

        /// <summary>
        /// 味方が行動した時刻 (バトル開始からの秒)。
        /// </summary>
        public class ActionTiming
        {
            public uint PlayerCharacterID { get; set; }
            public uint ActionID { get; set; }
            public float Time { get; set; }
        }
    }
}
