/*
 * Holds one side's characters as a fixed array and answers end-of-battle questions over it:
 * whether all are dead, the damage each dealt, the pick-up character and the surviving HP total.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// 一つの陣営のキャラクター (味方、または今のウェーブの敵)。
    /// </summary>
    public class CharacterSet
    {
        private readonly Character[] _characters;

        public CharacterSet(IEnumerable<Character> characters)
        {
            _characters = characters.ToArray();
        }

        public IEnumerable<Character> GetCharacters()
        {
            return _characters;
        }

        public bool IsAllDead
        {
            // All is true on an empty array, so a set with no characters counts as all dead.
            get { return _characters.All(c => c.IsDead); }
        }

        /// <summary>各キャラクターが与えたダメージ。</summary>
        public IEnumerable<uint> GetDamages()
        {
            return _characters.Select(c => c.TotalDamage);
        }

        /// <summary>結果に大きく出すキャラクター: 生き残った中でいちばんダメージを与えたもの (全滅なら全員の中で)。</summary>
        public Character GetPickUpCharacter()
        {
            // Returns null when the set is empty; ties in damage keep the original order because
            // OrderBy is stable.
            return _characters.OrderBy(c => c.IsDead).ThenByDescending(c => c.TotalDamage).FirstOrDefault();
        }

        public uint GetTotalAliveCurrentHP()
        {
            return (uint)_characters.Where(c => !c.IsDead).Sum(c => c.CurrentHP);
        }

        /// <summary>
        /// 全員が倒れたなら、倒れるアニメーションの終わる次のフレームに一度知らせる。そうでなければ何も知らせずに終わる。
        /// </summary>
        public IObservable<Character[]> GetOnExitAllDeadAnimationsObservable()
        {
            // IsAllDead is checked when this method is called, not when the returned observable is
            // subscribed.
            return IsAllDead ? Observable.NextFrame().Select(_ => _characters) : Observable.Empty<Character[]>();
        }
    }
}
