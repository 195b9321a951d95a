/*
 * Pairs a login bonus day number with the possession granted that day.
 */
namespace Elsavio.Core.WebApi.Response.LoginBonus
{
    /// <summary>
    /// ログインボーナスの Num 日目の報酬。
    /// </summary>
    public class LoginBonusReward
    {
        public byte Num { get; set; }
        public Possession.PossessionObject PossessionObject { get; set; }
    }
}
