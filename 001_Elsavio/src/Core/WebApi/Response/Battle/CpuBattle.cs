/*
 * Payload for a stage's CPU battle: its enemy waves and the possession objects that battle can
 * drop.
 */
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.Core.WebApi.Response.Battle
{
    /// <summary>
    /// ステージの CPU 戦。敵のウェーブと、落とす可能性のある報酬。
    /// </summary>
    public class CpuBattle
    {
        public BattleWave[] Waves { get; set; }
        public PossessionObject[] DroppablePossessionObjects { get; set; }
    }
}
