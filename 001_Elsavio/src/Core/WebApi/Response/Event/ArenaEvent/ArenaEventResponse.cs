/*
 * Arena event response shapes. ArenaEventPlayer holds a player's identity, event BP values, an
 * array of ArenaEventBattleCaharacter deck entries keyed by a Department byte, and ArenaEvnetRank
 * entries. ArenaEventPlayerHistory pairs two such players with the side taken, the outcome and the
 * points added. ArenaEventDepartment describes one department's limits and standing, and
 * ArenaEventError holds independent bool flags that start false.
 */
using Elsavio.Core.Game.Battle;
using static Elsavio.Core.Game.Event.ArenaEvent.Enums;
using Elsavio.Core.WebApi.Response.Battle;

namespace Elsavio.Core.WebApi.Response.Event.ArenaEvent {
	public class ArenaEventBattleCaharacter {
		public ArenaEventBattleCaharacter () {
		}
		public byte  Department {
			get; set;
		}
		public BattleCharacter[] DeckCharacters {
			get; set;
		}
	}

	public class ArenaEventDepartment {
		public ArenaEventDepartment () {
		}
		public byte Department {
			get; set;
		}
		public uint RankingID {
			get; set;
		}
		/// <summary>
		/// 参加可能カテゴリ
		/// </summary>
		/// <value>The tag flags.</value>
		public string TagFlags {
			get; set;	
		}
		/// <summary>
		/// A byte, so the limit can be at most 255.
		/// </summary>
		public byte MaxCharacterNum {
			get; set;
		}
		/// <summary>
		/// バトル時、actionを使用しないかどうか。（方舟が該当。）
		/// </summary>
		/// <value><c>true</c> if do not use active action; otherwise, <c>false</c>.</value>
		public bool DoNotUseActiveAction {
			get; set;
		}
		public uint CurrentRank {
			get; set;
		}
		/// <summary>
		/// A float, so fractional points per second can be represented.
		/// </summary>
		public float PointPerSecond {
			get; set;
		}
	}

	public class ArenaEventError {
		public ArenaEventError () {
		}
		public bool CannotShow {
			get; set;
		}
		public bool DepartmentNotFound {
			get; set;
		}
		public bool NoNeedRecoverArenaEventBP {
			get; set;	
		}
		public bool NoReceivableEventPoint {
			get; set;
		}
		public bool ExsitsSamaCahracterAnotherDeck {
			get; set;
		}
	}

	public class ArenaEventPlayer {
		public ArenaEventPlayer () {
		}
		public uint PlayerID {
			get; set;
		}
		public string Name {
			get; set;
		}
		public ushort Level {
			get; set;
		}
		public uint AvatarCharacterID {
			get; set;
		}
		/// <summary>
		/// Three related values (the last BP, when it was last updated, and the maximum) are stored
		/// side by side; this type does no arithmetic on them.
		/// </summary>
		public ushort LastArenaEventBP  {
			get; set;
		}
		public uint LastArenaEventBPUpdatedAt {
			get; set;
		}
		public ushort MaxArenaEventBP {
			get; set;
		}
		public ArenaEventBattleCaharacter[] ArenaEventBattleCaharacter {
			get; set;
		}
		public ArenaEvnetRank[] ArenaEventRanks {
			get; set;
		}
		/// <summary>
		/// Nullable byte, so it is either null or a value from 0 to 255.
		/// </summary>
		public byte? OpponentCandidateNo {
			get; set;
		}
	}

	public class ArenaEventPlayerHistory {
		public ArenaEventPlayerHistory () {
		}
		public ArenaEventPlayer ArenaEventPlayer {
			get; set;
		}
		public ArenaEventPlayer OpponentArenaEventPlayer {
			get; set;
		}
		public OffenseOrDefense OffenseOrDefense {
			get; set;
		}
		public VictoryOrDefeat VictoryOrDefeat {
			get; set;
		}
		/// <summary>
		/// A uint, so AddPoint cannot be negative.
		/// </summary>
		public uint AddPoint {
			get; set;
		}
		public uint CreatedAt {
			get; set;
		}
	}

}
