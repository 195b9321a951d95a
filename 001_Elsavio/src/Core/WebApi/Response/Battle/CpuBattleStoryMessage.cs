namespace Elsavio.Core.WebApi.Response.Battle
{
    /// <summary>
    /// バトル前後の会話の一行。
    /// </summary>
    public class CpuBattleStoryMessage
    {
    }
}
