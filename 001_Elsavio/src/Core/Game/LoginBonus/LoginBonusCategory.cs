namespace Elsavio.Core.Game.LoginBonus
{
    /// <summary>
    /// ログインボーナスの種類。
    /// </summary>
    public enum LoginBonusCategory : byte
    {
    }
}
