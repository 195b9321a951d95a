namespace Elsavio.Core.WebApi.Response.RaidBoss
{
    /// <summary>
    /// バトルやクイックバトルの途中で見つかったレイドボス。
    /// </summary>
    public class RaidBossAtDiscovery
    {
    }
}
