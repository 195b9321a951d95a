/*
 * Opponent-side character: always constructed with Force.ENEMY and its horizontal slot, and it
 * copies the boss flag from the server battle data.
 */
using Elsavio.Core.WebApi.Response.Battle;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// 相手の側のキャラクター (各ウェーブの敵、対戦相手の部隊)。
    /// </summary>
    public class CpuCharacter : Character
    {
        public CpuCharacter(BattleCharacter data, Core.WebApi.Response.Master.Character master, ushort horizontalIndex)
            : base(data, master, Force.ENEMY, horizontalIndex)
        {
            IsBoss = data.IsBoss;
        }

        public bool IsBoss { get; private set; }
    }
}
