namespace Elsavio.Core.WebApi.Response.Player
{
    /// <summary>
    /// VIP レベル一つの特典。ArenaPointBonus はアリーナポイントの割増率 (0.1 で 10%)。
    /// </summary>
    public class VipLevelBonus
    {
        public float ArenaPointBonus { get; set; }
    }
}
