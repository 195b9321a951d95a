/*
 * The player's own state as the server returns it: currencies and points, level and VIP progress,
 * guild membership, tutorial progress, and a last value, update time and maximum for each of
 * stamina, BP and action level points.
 */
using Elsavio.Core.Game.Guild;

namespace Elsavio.Core.WebApi.Response
{
	/// <summary>
	/// プレイヤーの状態。
	/// </summary>
	public class PlayerStatus
	{
		public uint ActionLevelPointRecoveryNum { get; set; }
		public uint ArenaPoint { get; set; }
		public uint AvatarCharacterID { get; set; }
		public uint BegginerPurchaseLimitAt { get; set; }
		public uint BPRecoveryNum { get; set; }
		public bool CanReceiveStoryBeginnerReward { get; set; }
		public uint EventPoint { get; set; }
		public uint Exp { get; set; }
		public uint ExpeditionPoint { get; set; }
		public uint ExpInLevel { get; set; }
		public uint FreeGem { get; set; }
		public uint Gold { get; set; }
		public uint GoldRecoveryNum { get; set; }
		public uint? GuildID { get; set; }
		public uint GuildPoint { get; set; }
		public GuildRole? GuildRole { get; set; }
		public uint LanguageID { get; set; }
		/// <summary>
		/// Last value, its Unix-second update time and the maximum match the arguments of the
		/// NaturalIncreaseValue helpers; for example, LastStamina 10 with MaxStamina 50 reads 12
		/// after 10 minutes at the 5-minute stamina interval.
		/// </summary>
		public byte LastActionLevelPoint { get; set; }
		public uint LastActionLevelPointUpdatedAt { get; set; }
		public ushort LastBP { get; set; }
		public uint LastBPUpdatedAt { get; set; }
		public ushort LastStamina { get; set; }
		public uint LastStaminaUpdatedAt { get; set; }
		public ushort Level { get; set; }
		public uint LuckyBagPoint { get; set; }
		public byte MaxActionLevelPoint { get; set; }
		public ushort MaxBP { get; set; }
		public ushort MaxStamina { get; set; }
		public string Name { get; set; }
		public uint PaidGem { get; set; }
		public uint PlayerID { get; set; }
		public uint PrivateChatBlockNum { get; set; }
		public uint StaminaRecoveryNum { get; set; }
		public uint TotalGem { get; set; }
		/// <summary>
		/// Bit set in which TutorialFlag value n is bit n−1, so ArenaFirstAccess has mask 1 and
		/// RaidBossFirstAccess has mask 2.
		/// </summary>
		public uint TutorialFlags { get; set; }
		/// <summary>
		/// Kept as a ushort, so it must be cast to TutorialStep before calling GameContent.IsOpen.
		/// </summary>
		public ushort TutorialStep { get; set; }
		public uint VipExp { get; set; }
		public uint VipExpInLevel { get; set; }
		public ushort VipLevel { get; set; }
	}
}
