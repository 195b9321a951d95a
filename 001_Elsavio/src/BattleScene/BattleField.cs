/*
 * Holds the own and enemy character sets on a single row of WIDTH cells and answers target queries
 * across both. Every character gets a Field back-reference, which it uses to find opponents and
 * the asset factory.
 */
using System.Collections.Generic;
using System.Linq;
using Elsavio.BattleScene.Actions;
using Elsavio.BattleScene.Actions.Attributes;

namespace Elsavio.BattleScene
{
    /// <summary>
    /// バトルの場 (横一列 WIDTH 升): 味方と今のウェーブの敵を置き、行動の対象を探す。
    /// </summary>
    public class BattleField : IActionTargetFinder
    {
        public const int WIDTH = 20;

        public BattleField(CharacterSet own, CharacterSet enemy, IAttributeAssetFactory assetFactory)
        {
            AssetFactory = assetFactory;
            Own = own;
            // SetEnemy is reused here so the first wave and later waves are wired to this field
            // the same way.
            SetEnemy(enemy);
            foreach (var character in own.GetCharacters()) character.Field = this;
        }

        public CharacterSet Own { get; private set; }
        public CharacterSet Enemy { get; private set; }
        public IAttributeAssetFactory AssetFactory { get; private set; }

        public void SetEnemy(CharacterSet enemy)
        {
            Enemy = enemy;
            foreach (var character in enemy.GetCharacters()) character.Field = this;
        }

        public IEnumerable<IActionTarget> GetAllTargets(Force force, ActionTargetingType[] targetingTypes)
        {
            // Own characters come before enemies. Only those passing IsTargetable for the given
            // force and types are returned. The query is lazy, so each enumeration checks the
            // characters' state again.
            return Own.GetCharacters().Concat(Enemy.GetCharacters())
                .Where(c => c.IsTargetable(force, targetingTypes))
                .Select(c => (IActionTarget)c);
        }
    }
}
