namespace Elsavio.Core.WebApi.Response.RaidBoss
{
    /// <summary>
    /// バトルの後に見つかったレイドボス。
    /// </summary>
    public class RaidBossAtDiscovery
    {
    }
}
