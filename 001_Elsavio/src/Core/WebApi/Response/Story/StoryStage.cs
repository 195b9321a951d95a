/*
 * Stage record for a story episode, combining open state, clear rank, stamina cost and daily
 * counts with party rules (fixed, CPU and forbidden characters, a tag filter, a size cap) and the
 * CPU battle it holds.
 */
using Elsavio.Core.Game.Story;
using Elsavio.Core.WebApi.Response.Battle;

namespace Elsavio.Core.WebApi.Response.Story
{
    /// <summary>
    /// エピソードのステージ情報。Rank は 0 なら未クリア。MaxTakeableCharacterNum が無いステージは 5 人まで。
    /// </summary>
    public class StoryStage
    {
        public uint ID { get; set; }
        public uint EpisodeID { get; set; }
        public string TextKey { get; set; }
        public ushort No { get; set; }
        public StoryCategory StoryCategory { get; set; }
        public StageType Type { get; set; }
        public bool IsOpen { get; set; }
        public ushort Rank { get; set; }
        public ushort Stamina { get; set; }
        // 今日の挑戦回数とリセット回数。
        public ushort BattleNum { get; set; }
        public uint ResetNum { get; set; }
        /// <summary>
        /// Kept nullable so that absence, not zero, selects the default cap; a value of 0 is
        /// therefore a real setting.
        /// </summary>
        public byte? MaxTakeableCharacterNum { get; set; }
        // 必ず連れて行くキャラクター、加わる CPU キャラクター、連れて行けないキャラクター (キャラクター ID)。
        public uint[] FixedCharacterIDs { get; set; }
        public CpuCharacter[] CpuCharacters { get; set; }
        public uint[] ForbiddenCharacterIDs { get; set; }
        // 連れて行けるキャラクターのタグ (空なら制限なし)。
        public string TagFlags { get; set; }
        public CpuBattle Battle { get; set; }
    }
}
