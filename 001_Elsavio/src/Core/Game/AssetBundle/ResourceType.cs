/*
 * Implicit values run from 0 for Other to 11 for Voice; inserting a member renumbers every later
 * one.
 */
namespace Elsavio.Core.Game.AssetBundle
{
    /// <summary>
    /// アセットバンドルの中身の種類。読み込みはこの順 (共通の Other が先)。
    /// </summary>
    public enum ResourceType
    {
        Other,
        Item,
        CharacterThumb,
        CharacterSkillButton,
        CharacterSkill,
        Character,
        FieldPrefab,
        FieldSprite,
        GameStoryImage,
        BGM,
        SE,
        Voice,
    }
}
