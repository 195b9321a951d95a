/*
 * Debug response shapes for forcing stage clears, listing chapters and episodes, event and word
 * checks, player and raid boss state, and server time. Chapter listings nest: ChapterListResponse
 * holds ChapterResponse entries, and each of those holds EpisodeResponse entries with an IsClear
 * flag. Several results are only a bare Success flag that starts false.
 */
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.RaidBoss;
using System;

namespace Elsavio.Core.WebApi.Response.Debug {

	public class ArenaEventDebugResponse {
		public ArenaEventDebugResponse() {
		}
		public bool Success {
			get; set;
		}	
	}

	public class ChapterListResponse {
		public ChapterListResponse() {
		}
		public ChapterResponse[] Chapters {
			get; set;
		}
	}

	public class ChapterResponse {
		public ChapterResponse() {
		}
		public uint ChapterNo {
			get; set;
		}
		public EpisodeResponse[] Episodes {
			get; set;
		}

	}

	public class ClearStageForciblyResponse  {
		public ClearStageForciblyResponse() {
		}
		public bool Success {
			get; set;
		}	
	}

	/// <summary>
	/// Reports an EpisodeID and an IsClear flag, with Error as a plain string rather than an error
	/// object.
	/// </summary>
	public class ClearStageToEpisodeForciblyResponse {
		public ClearStageToEpisodeForciblyResponse() {
		}
		public uint EpisodeID {
			get; set;
		}
        public bool IsClear {
			get; set;
		}
		public string Error {
			get; set;
		}
	}

	public class EpisodeListResponse {
		public EpisodeListResponse() {
		}
		public EpisodeResponse[] Episodes {
			get; set;
		}
	}

	public class EpisodeResponse {
		public EpisodeResponse() {
		}
		public uint EpisodeID {
			get; set;
		}
		public string TextKey {
			get; set;
		}
		public bool IsClear {
			get;set;
		}
	}

	public class HanbokoEventDebugResponse  {
		public HanbokoEventDebugResponse() {
		}
		public bool Success {
			get; set;
		}	
	}

	/// <summary>
	/// Returns a Check flag together with the Text it applies to.
	/// </summary>
	public class NgWordDebugResponse  {
		public NgWordDebugResponse() {
		}
		public bool Check {
			get; set;
		}
		public string Text {
			get; set;
		}
	}

	public class PlayerDebugResponse {
		public PlayerDebugResponse() {
		}
		public PlayerStatus PlayerStatus {
			get; set;
		}
	}

	public class RaidBossDebugResponse  {
		public RaidBossDebugResponse() {
		}
		public RaidBossAtDiscovery[] RaidBossAtDiscoveries {
			get; set;
		}
		public uint DefeatRaidBossNum {
			get; set;
		}	
	}

	public class SetDebugBattleSessionResponse  {
		public SetDebugBattleSessionResponse() {
		}
		public bool Success {
			get; set;
		}
	}

	public class StageResponse {
		public StageResponse() {
		}
		public uint StageID {
			get; set;
		}
		public uint StageNo {
			get; set;
		}
	}

	/// <summary>
	/// Holds ServerTime and DebugServerTime as DateTime values plus an int ModifyTime; as an int it
	/// can be negative, and nothing in this type links it to the gap between the two times.
	/// </summary>
	public class TimeDebug {
		public TimeDebug() {
		}
		public DateTime ServerTime {
			get; set;
		}
		public DateTime DebugServerTime {
			get; set;
		}
		public int ModifyTime {
			get; set;
		}
	}
		
}
