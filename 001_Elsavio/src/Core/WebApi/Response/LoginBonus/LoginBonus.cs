/*
 * One login bonus: an ID, a text key, a game-side category, a byte CurrentNum, and its reward
 * entries.
 */
namespace Elsavio.Core.WebApi.Response.LoginBonus
{
    public class LoginBonus
    {
        public uint ID { get; set; }
        
        public string TextKey { get; set; }

        public Game.LoginBonus.LoginBonusCategory Category { get; set; }

        public byte CurrentNum { get; set; }

        public LoginBonusReward[] Rewards { get; set; }
    }
}
