/*
 * Battle response shapes. StartBattleResponse describes a battle to set up: its waves of
 * BattleCharacter entries, the player's own characters, rewards on offer and timing settings.
 * FinishBattleResponse reports what the battle produced, from rewards and character experience to
 * any discovered raid boss or shop and the tutorial step. BattleCharacter extends
 * AbstractPersonalCharacter and adds optional overrides for HP, energy and damage, while
 * CpuBattleStory and CpuCharacter are separate standalone shapes.
 */
using System;
using System.Collections.Generic;
using Elsavio.Core.Game.Battle;
using Elsavio.Core.WebApi.Response.Possession;
using Elsavio.Core.WebApi.Response.Character;
using Elsavio.Core.WebApi.Response.RaidBoss;
using Elsavio.Core.WebApi.Response.Shop;

namespace Elsavio.Core.WebApi.Response.Battle {

	public class BattleCharacter : AbstractPersonalCharacter {
		public BattleCharacter () {
		}
		public byte Type {
			get; set;
		}
		public uint ID {
			get; set;
		}
		public bool IsBoss {
			get; set;
		}
		/// <summary>
		/// FixedMaxHP, InitialHP, InitialEnergy and DamageCoefficient are all nullable, so null is
		/// distinct from a zero value for each.
		/// </summary>
		public uint? FixedMaxHP {
			get; set;
		}
		public uint? InitialHP {
			get; set;
		}
		public ushort? InitialEnergy {
			get; set;
		}
		public float? DamageCoefficient {
			get; set;
		}
	}

	public class BattleWave {
		public BattleWave () {
		}
		public BattleCharacter[] BattleCharacters {
			get; set;
		}
	}

	public class CpuBattleStory {
		public CpuBattleStory () {
		}
		public CpuBattleStoryMessage[] Messages {
			get; set;
		}
		public byte DramaType {
			get; set;
		}
		public uint? BgmSoundID {
			get; set;
		}
	}

	public class CpuCharacter {
		public CpuCharacter () {
		}
		public UInt32 CharacterID {
			get; set;
		}
		public UInt16 Level {
			get; set;
		}
		public byte EvolutionLevel {
			get; set;
		}
		public byte PromotionLevel {
			get; set;
		}
		public bool IsBoss {
			get; set;
		}
	}

	public class FinishBattleResponse {
		public FinishBattleResponse () {
		}
		public PossessionObject[] Rewards {
			get; set;
		}
		public AdditionalResultInformation PossessionAdditionalResultInformation {
			get; set;
		}
		public AddCharacterExpResult[] AddCharacterExpResults {
			get; set;
		}
		public RaidBossAtDiscovery RaidBossAtDiscovery { 
			get; set;
		}
		public ShopAtDiscovery ShopAtDiscovery {
			get; set;
		}
		public uint PlayerLevel {
			get; set;
		}
		public ushort TutorialStep {
			get; set;
		}
	}

	public class StartBattleResponse {
		public StartBattleResponse () {
		}
		/// <summary>
		/// Session ID for Battle
		/// </summary>
		public string SessionID {
			get; set;	
		}
		public BattleWave[] Waves {
			get; set;
		}
		public uint FieldID {
			get; set;
		}
		public uint BgmSoundID {
			get; set;
		}

		public UInt32 CharacterExp {
			get; set;
		}

		public UInt32 Gold {
			get; set;
		}
		/// <summary>
		/// Three levels of List nesting: DropPossessionObjects[0][1][2] picks a single
		/// PossessionObject, and any inner list can be empty.
		/// </summary>
		public List<List<List<PossessionObject>>> DropPossessionObjects {
			get; set;
		}
		public ushort PlayerExp {
			get; set;
		}
		public AdditionalInformation AdditionalInformation {
			get; set;
		}
		/// <summary>
		/// A byte, so the largest value it can hold is 255 seconds.
		/// </summary>
		public byte BattleTimeSecond {
			get; set;
		}
		public byte BattleAutoMode {
			get; set;
		}
		public BattleCharacter[] OwnCharacters {
			get; set;
		}
		public bool LoopBattle {
			get; set;
		}
		public bool UnlimitedHPEnemyBattle {
			get; set;
		}
		/// <summary>
		/// Nullable enum, so null is distinct from every BattleInitialError value.
		/// </summary>
		public BattleInitialError? InitialError {
			get; set;
		}

	}

}
