/*
 * Greeting result: error flags, the byte maximum and current greeting counts, and the rewards
 * given for greeting.
 */
namespace Elsavio.Core.WebApi.Response.Guild
{
	public class GreetResponse
	{
		public GuildError             Error               				{ get; set; }
		public byte				      MaxGreetingNum      { get; set; }
		public byte         		  CurrentGreetingNum  { get; set; }
		public Elsavio.Core.WebApi.Response.Possession.PossessionObject[] GreetingRewards    { get; set; }
	}
}
