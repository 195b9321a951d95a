/*
 * Character response shapes for experience gain, evolution, summoning, creation, enhancement, gear
 * equipping, action level and promotion level changes, plus a character list. Most results return
 * the updated PlayerCharacter, and several pair it with a CharacterError, a PossessionObject that
 * was used or granted, or the PlayerStatus. CharacterError's four bool flags are independent and
 * start false, so more than one can be set at once.
 */
using Elsavio.Core.WebApi.Response.Possession;

namespace Elsavio.Core.WebApi.Response.Character {
	public class AddCharacterExpResult {
		public AddCharacterExpResult () {
		}
		/// <summary>
		/// Player character ID
		/// </summary>
		public uint PlayerCharacterID {
			get; set;
		}
		/// <summary>
		/// Previous and current ratio and level come in pairs so both old and new values travel
		/// together; LevelUp is a separate flag and is not computed from the levels here.
		/// </summary>
		public float PreviousExpRatio {
			get; set;
		}
		public float CurrentExpRatio {
			get; set;
		}
		public ushort PreviousLevel {
			get; set;
		}
		public ushort CurrentLevel {
			get; set;
		}
		public bool LevelUp {
			get; set;
		}
	}

	public class CharacterError {
		public CharacterError () {
		}
		/// <summary>
		/// character already euipped gear, this character is already equipped, Minus Unequip 
		/// </summary>
		/// <value><c>true</c> if already equipped; otherwise, <c>false</c>.</value>
		public bool AlreadyEquipped {
			get; set;
		}
		public bool ActionLevelUpNum {
			get; set;
		}
		public bool ActionLevelPointNum {
			get; set;
		}
		public bool EnoughPlayerCharacterExp {
			get; set;
		}
	}

	public class CharacterEvolutionResult {
		public CharacterEvolutionResult () {
		}
		public PlayerCharacter PlayerCharacter {
			get; set;
		}
	}

	public class CharacterSummonsResult {

		
		public CharacterSummonsResult () {
		}
		public PlayerCharacter PlayerCharacter {
			get; set;
		}

	}

	/// <summary>
	/// Three separate PossessionObject values: the created character plus the soul and gold used
	/// for it.
	/// </summary>
	public class CreateCharacter {
		public CreateCharacter () {
		}
		/// <summary>
		/// Create character possession object, Count 0 pattern
		/// </summary>
		/// <value>The create character possession object.</value>
		public PossessionObject CreateCharacterPossessionObject {
			get; set;
		}


		public PossessionObject UseSoulPossessionObject {
			get; set;
		}

		public PossessionObject UseGoldPossessionObject {
			get; set;
		}

	}

	public class EnhanceResponse  {
		public EnhanceResponse() {
		}
		public PossessionObject Drug {
			get; set;
		}
		public PlayerCharacter PlayerCharacter {
			get; set;
		}
		public CharacterError Error {
			get; set;
		}
	}

	public class EquipGearResponse  {
		public EquipGearResponse() {
		}
		public PlayerCharacter PlayerCharacter {
			get; set;
		}
		public PossessionObject Gear {
			get; set;
		}
		public CharacterError Error {
			get; set;
		}
	}

	/// <summary>
	/// Level is a byte, up to 255, and Exp a ushort, up to 65535.
	/// </summary>
	public class EquippedGear  {
		public EquippedGear() {
		}
		public uint PlayerCharacterID {
			get; set;
		}
		public byte No {
			get; set;
		}
		public uint GearID {
			get; set;
		}
		public byte Level {
			get; set;
		}
		public ushort Exp {
			get; set;
		}
	}


	/// <summary>
	/// Shares the name ListResponse with the Campaign namespace, so code importing both namespaces
	/// must qualify it.
	/// </summary>
	public class ListResponse {
		public ListResponse () {
		}
		public PlayerCharacter[] PlayerCharacters {
			get; set;
		}	
	}

	public class UpActionLevelResponse {
		public UpActionLevelResponse() {
		}
		public PlayerStatus PlayerStatus  {
			get; set;
		}
		public PlayerCharacter PlayerCharacter {
			get; set;
		}
		public CharacterError Error {
			get; set;
		}
	}

	public class UpPromotionLevelResponse {
		public UpPromotionLevelResponse() {
		}
		public PlayerCharacter PlayerCharacter {
			get; set;
		}
		public PossessionObject[] Rewards {
			get; set;
		}
	}
		
}
