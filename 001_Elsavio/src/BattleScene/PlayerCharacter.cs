/*
 * Player-side character: always constructed with Force.PLAYER, it keeps the owned-character ID
 * from the battle data and the borrowed flag passed in by the caller.
 */
using Elsavio.Core.WebApi.Response.Battle;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// プレイヤーの側のキャラクター。借りたキャラクターは IsCpuCharacter で、経験値の対象にならない。
    /// </summary>
    public class PlayerCharacter : Character
    {
        public PlayerCharacter(BattleCharacter data, Core.WebApi.Response.Master.Character master, ushort horizontalIndex, bool isCpuCharacter)
            : base(data, master, Force.PLAYER, horizontalIndex)
        {
            PlayerCharacterID = data.ID;
            IsCpuCharacter = isCpuCharacter;
        }

        public uint PlayerCharacterID { get; private set; }
        public bool IsCpuCharacter { get; private set; }
    }
}
