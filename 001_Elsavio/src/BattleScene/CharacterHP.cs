/*
 * Character HP that records its value at construction as InitialHP, a uint kept apart from the
 * changing Current value.
 */
namespace Elsavio.BattleScene
{
    /// <summary>
    /// キャラクターの HP。InitialHP はバトルに入ったときの値 (結果に送る)。
    /// </summary>
    public class CharacterHP : ChangeableValue
    {
        public uint InitialHP { get; private set; }

        public CharacterHP(int max, int initial) : base(max, initial)
        {
            InitialHP = (uint)Current;
        }
    }
}
