/*
 * Parses a comma-separated tag string once into a list, then answers membership questions: the
 * Deca flag, overlap with another set, and the raid-boss tribe restrictions mapped to tag names.
 */
using System;
using System.Collections.Generic;

namespace Elsavio.Core.Game.Character
{
    /// <summary>
    /// キャラクターのタグの集合。TagFlags はタグ名をカンマで区切った文字列 (例 "Demon,Ham")。
    /// 出撃の条件として渡されたときは、そのタグを一つでも持つキャラクターだけが選べる。
    /// </summary>
    public class CharacterTagSet
    {
        private const string DECA = "Deca";
        private readonly List<string> _tags = new List<string>();

        public CharacterTagSet(string tagFlags)
        {
            // Null becomes an empty string, and blank pieces and surrounding spaces are dropped,
            // so " Demon, ,Ham" yields Demon and Ham.
            foreach (var tag in (tagFlags ?? string.Empty).Split(','))
            {
                if (tag.Trim().Length > 0)
                {
                    _tags.Add(tag.Trim());
                }
            }
        }

        // 大型 (デカ) キャラクター。進化しても見た目 (スキン) が変わらない。
        public bool IsDeca { get { return _tags.Contains(DECA); } }

        public bool Intersects(CharacterTagSet other)
        {
            // Matching is exact and case-sensitive; an empty other set never intersects.
            return other._tags.Exists(tag => _tags.Contains(tag));
        }

        // Raid-boss event: the tribe a boss restricts its challengers to.
        public bool HasTag(CharacterTag tag)
        {
            switch (tag)
            {
                case CharacterTag.HANBOKO_HUMAN_RESTRICTION: return _tags.Contains("Human");
                case CharacterTag.HANBOKO_DEMON_RESTRICTION: return _tags.Contains("Demon");
                // Any value other than the two cases above, HAM included, checks "Ham".
                default: return _tags.Contains("Ham");
            }
        }
    }
}
