namespace Elsavio.BattleScene.Actions.Roles
{
    /// <summary>
    /// 前から並べた相手の誰を選ぶか: 先頭、最後尾、全員。
    /// </summary>
    public enum TargetSelectType
    {
        Front = 1,
        Back,
        All,
    }
}
