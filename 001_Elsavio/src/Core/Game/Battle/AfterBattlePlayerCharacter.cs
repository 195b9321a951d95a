/*
 * Plain data: a player character ID with its HP and energy values.
 */
namespace Elsavio.Core.Game.Battle
{
    public class AfterBattlePlayerCharacter
    {
        public uint PlayerCharacterID;        
        public uint HP;
        public ushort Energy;
    }
}
