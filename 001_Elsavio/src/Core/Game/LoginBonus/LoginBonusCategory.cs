namespace Elsavio.Core.Game.LoginBonus
{
    /// <summary>
    /// ログインボーナスの種類。Monthly は日ごとの VIP レベル (Constant.MONTHLY_DAY_TO_VIP_LEVEL_MAP) に達していれば報酬が倍になる。
    /// </summary>
    public enum LoginBonusCategory : byte
    {
        Normal = 1,
        Monthly = 2,
    }
}
