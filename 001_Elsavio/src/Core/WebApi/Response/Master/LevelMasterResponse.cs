/*
 * Level master payload: player and VIP level rows with Exp values, plus character levels, all
 * under one MasterVersion.
 */
namespace Elsavio.Core.WebApi.Response.Master
{
    public class LevelMasterResponse : IMasterResponse
    {
        public string MasterVersion { get; set; }
        public PlayerLevel[] PlayerLevels { get; set; }
        public PlayerVipLevel[] PlayerVipLevels { get; set; }
        public CharacterLevel[] CharacterLevels { get; set; }
    }
}
