/*
 * Quest record as the server sends it; State uses the game-side QuestState enum, progress reads as
 * CurrentNum against TargetNum, and Rewards lists the possession objects it pays out.
 */
using Elsavio.Core.Game.Quest;

namespace Elsavio.Core.WebApi.Response.Quest
{
    /// <summary>
    /// クエスト (デイリーも同じ形): 文言、進み (CurrentNum / TargetNum)、状態、報酬。
    /// </summary>
    public class Quest
    {
        public uint ID { get; set; }
        public string TextKey { get; set; }
        public QuestState State { get; set; }
        public uint CurrentNum { get; set; }
        public uint TargetNum { get; set; }
        public Possession.PossessionObject[] Rewards { get; set; }
    }
}
