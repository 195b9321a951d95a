/*
 * Arena response shapes built around PlayerArena, which bundles a participant's identity, rank,
 * win and loss counts, reset counts and deck. The status, deck change and ranking responses wrap
 * one or more PlayerArena values, and each history entry pairs an opponent's PlayerArena with the
 * side taken and the outcome. The two reset responses return an ArenaError alongside the updated
 * PlayerStatus. Every constructor is empty, so reference properties start null and numeric ones
 * start at 0 until assigned.
 */
using Elsavio.Core.Game.Arena;
using Elsavio.Core.WebApi.Response.Battle;
using System;

namespace Elsavio.Core.WebApi.Response.Arena {


	/// <summary>
	/// Both flags are plain bools that start false; ResetBattleNumResponse and
	/// ResetCoolTimeResponse both carry this one type.
	/// </summary>
	public class ArenaError {
		public ArenaError() {
		}
		public bool NoNeedResetCoolTime {
			get; set;
		}	
		public bool NoNeedResetBattleNum {
			get; set;
		}
	}

	public class ChangeDeckResponse {
		public ChangeDeckResponse() {
		}
		public PlayerArena PlayerArena {
			get; set;
		}	
	}

	public class GetHistoriesResponse  {
		public GetHistoriesResponse() {
		}
		public PlayerArenaHistory[] PlayerArenaHistoryResponse {
			get; set;
		}	
	}

	public class GetHumanArenaStatusResponse  {
		public GetHumanArenaStatusResponse() {
		}
		public PlayerArena PlayerArena {
			get; set;
		}	
	}

	public class GetOpponentCandidatesResponse  {
		public GetOpponentCandidatesResponse() {
		}
		public PlayerArena[] OpponentCandidates {
			get; set;
		}	
	}

	public class GetOwnArenaStatusResponse  {
		public GetOwnArenaStatusResponse() {
		}
		public PlayerArena PlayerArena {
			get; set;
		}	
	}

	/// <summary>
	/// Combines the caller's own PlayerArena with two separate arrays, UpperRankers and TopRankers,
	/// all of the same PlayerArena shape.
	/// </summary>
	public class GetRankingResponse  {
		public GetRankingResponse() {
		}
		public PlayerArena PlayerArena {
			get; set;
		}
		public PlayerArena[] UpperRankers {
			get; set;
		}
		public PlayerArena[] TopRankers {
			get; set;
		}	
	}

	/// <summary>
	/// Shared record reused by the status, deck change, ranking, candidate and history shapes in
	/// this file.
	/// </summary>
	public class PlayerArena  {
		public PlayerArena() {
		}
		public ArenaPlayerType PlayerType {
			get; set;
		}
		public uint ReferenceID {
			get; set;
		}	
		public string Name {
			get; set;
		}	
		/// <summary>
		/// UInt16 caps Level at 65535.
		/// </summary>
		public UInt16 Level {
			get; set;
		}	
		public uint AvatarCharacterID {
			get; set;
		}
		/// <summary>
		/// BestRank and Rank are nullable, so null is distinct from a rank of 0.
		/// </summary>
		public uint? BestRank {
			get; set;
		}
		public uint? Rank {
			get; set;
		}
		public uint OffenseWinNum {
			get; set;
		}
		public uint OffenseLossNum {
			get; set;
		}
		public uint DefenseWinNum {
			get; set;
		}
		public uint DefenseLossNum {
			get; set;
		}
		public uint BattleNum {
			get; set;
		}
		public uint BattleNumResetNum {
			get; set;
		}
		public uint? ReopenedAt {
			get; set;
		}
		public uint CoolTimeResetNum {
			get; set;
		}
		/// <summary>
		/// Deck members reuse BattleCharacter from the Battle namespace.
		/// </summary>
		public BattleCharacter[] DeckCharacters {
			get; set;
		}
		/// <summary>
		/// Nullable byte, so it is either null or a value from 0 to 255.
		/// </summary>
		public byte? OpponentCandidateNo {
			get; set;
		}
	}

	public class PlayerArenaHistory  {
		public PlayerArenaHistory() {
		}
		public PlayerArena OpponentPlayerArena {
			get; set;
		}	
		public OffenseOrDefense OffenseOrDefense {
			get; set;
		}	
		/// <summary>
		/// Fully qualified because this file imports Elsavio.Core.Game.Arena but not
		/// Elsavio.Core.Game.Battle.
		/// </summary>
		public Core.Game.Battle.VictoryOrDefeat VictoryOrDefeat {
			get; set;
		}	
		public uint Rank {
			get; set;
		}	
		public uint CreatedAt {
			get; set;
		}
	}

	public class ResetBattleNumResponse  {
		public ResetBattleNumResponse() {
		}
		public ArenaError Error {
			get; set;
		}
		public PlayerStatus PlayerStatus {
			get; set;
		}	
	}

	public class ResetCoolTimeResponse  {
		public ResetCoolTimeResponse() {
		}
		public ArenaError Error {
			get; set;
		}
		public PlayerStatus PlayerStatus {
			get; set;
		}	
	}

}
