/*
 * Maps a byte guild rank to the possession rewards for that rank.
 */
using System.Collections.Generic;
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.Core.WebApi.Response.Guild
{
	public class GetRewardResponse
	{
		public Dictionary<byte, PossessionObject[]> GuildRankRewards { get; set; }
	}
}
