namespace Elsavio.Core.Game.Character
{
    /// <summary>
    /// 出撃キャラクターの区分。値は BattleCharacterSelect.OpenPanel に渡す連れて行ける人数。
    /// </summary>
    public static class Category
    {
        // 通常のキャラクターだけで組む 5 人編成 (秘密特訓・試練)。
        public const int HIRANYA = 5;
    }
}
