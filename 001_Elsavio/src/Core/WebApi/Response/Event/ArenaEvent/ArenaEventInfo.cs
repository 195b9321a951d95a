/*
 * Plain data types for the arena event replies, made only of auto-properties with no logic. Each
 * class is the reply to one operation. Several of them reuse ArenaEventPlayer and ArenaEventError,
 * which are declared outside this file.
 */
namespace Elsavio.Core.WebApi.Response.Event.ArenaEvent
{
	/// <summary>
	/// Pairs a byte department with a uint rank.
	/// </summary>
	public class ArenaEvnetRank
	{
		public byte Department { get; set; }
		public uint Rank { get; set; }
	}

	/// <summary>
	/// Home-screen state for the arena event: the current day, the departments, whether fever time
	/// is on, and the point totals. The per-second point rate is a float, while the other totals
	/// are whole uint values.
	/// </summary>
	public class IndexResponse
	{
		public uint CurrentDay { get; set; }
		public ArenaEventError Error { get; set; }
		public ArenaEventDepartment[] ArenaEventDepartments { get; set; }
		public bool IsFeverTime { get; set; }

		public uint TotalReceivablePoint { get; set; }
		public uint EventPointVipBonus { get; set; }
		public float TotalPointPerSecond { get; set; }
	}

	public class GetArenaEventPlayerStatusResponse
	{
		public ArenaEventPlayer ArenaEventPlayer { get; set; }
	}

	public class GetHistoriesResponse
	{
		public ArenaEventPlayerHistory[] ArenaEventPlayerHistoryResponse { get; set; }
	}

	public class GetOpponentCandidatesResponse
	{
		public ArenaEventPlayer[] OpponentCandidates { get; set; }
	}

	public class ChangeDeckResponse
	{
		public ArenaEventError Error { get; set; }
		public ArenaEventPlayer ArenaEventPlayer { get; set; }
	}

	public class ReceivePointResponse
	{
		public ArenaEventError Error { get; set; }
		public uint ReceivedEventPoint { get; set; }
		public uint CurrentEventPoint { get; set; }
	}

	/// <summary>
	/// Unlike the other replies here, this one also carries the general PlayerStatus, referenced by
	/// its full namespace path.
	/// </summary>
	public class RecoverArenaEventBPResponse
	{
		public ArenaEventPlayer ArenaEventPlayer { get; set; }
		public ArenaEventError Error { get; set; }
		public Elsavio.Core.WebApi.Response.PlayerStatus PlayerStatus { get; set; }
	}
}
