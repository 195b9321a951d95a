/*
 * Sets one progression value of a player character through four debug endpoints under
 * "PlayerCharacterDebug/". Each static method copies its arguments into a fresh private request
 * object and hands it, with the endpoint path, to the shared GlobalContainer.WebApiRequester.Post.
 * The observable from Post comes back unchanged as an IObservable<PlayerCharacter>. The class
 * keeps no state, and the calls need no order between them.
 */
using UniRx;
using Elsavio;
using Elsavio.WebApi;
using Elsavio.Core.WebApi.Response;

namespace ElsavioDebug.DebugCharacter
{
	public class WebApiRequester
	{
		/// <summary>
		/// Each method has its own request type, so the set of fields passed to Post matches that
		/// endpoint alone.
		/// </summary>
		private class ChangeLevelRequest {
			public uint PlayerCharacterID { get; set; }
			public ushort Level { get; set; }
		}
		/// <summary>
		/// The level is a ushort, so callers can ask for 0 to 65535. Nothing here checks the value
		/// against any game limit.
		/// </summary>
		public static IObservable<PlayerCharacter> ChangeLevel(uint playerCharacterId, ushort level)
		{
			var endpoint = "PlayerCharacterDebug/ChangeLevel";
			var param = new ChangeLevelRequest();
			param.PlayerCharacterID = playerCharacterId;
			param.Level = level;
			// This method does not subscribe to the observable it returns. What happens on
			// subscription or failure depends on Post and on the caller.
			return GlobalContainer.WebApiRequester.Post<ChangeLevelRequest, PlayerCharacter>(endpoint, param);
		}

		private class ChangePromotionLevelRequest {
			public uint PlayerCharacterID { get; set; }
			public byte PromotionLevel { get; set; }
		}
		/// <summary>
		/// A byte caps the promotion level at 255 before it reaches Post, and no further check is
		/// made here.
		/// </summary>
		public static IObservable<PlayerCharacter> ChangePromotionLevel(uint playerCharacterId, byte promotionLevel)
		{
			var endpoint = "PlayerCharacterDebug/ChangePromotionLevel";
			var param = new ChangePromotionLevelRequest();
			param.PlayerCharacterID = playerCharacterId;
			param.PromotionLevel = promotionLevel;
			return GlobalContainer.WebApiRequester.Post<ChangePromotionLevelRequest, PlayerCharacter>(endpoint, param);
		}

		private class ChangeEvolutionLevelRequest {
			public uint PlayerCharacterID { get; set; }
			public byte EvolutionLevel { get; set; }
		}
		public static IObservable<PlayerCharacter> ChangeEvolutionLevel(uint playerCharacterId, byte evolutionLevel)
		{
			var endpoint = "PlayerCharacterDebug/ChangeEvolutionLevel";
			var param = new ChangeEvolutionLevelRequest();
			param.PlayerCharacterID = playerCharacterId;
			param.EvolutionLevel = evolutionLevel;
			return GlobalContainer.WebApiRequester.Post<ChangeEvolutionLevelRequest, PlayerCharacter>(endpoint, param);
		}

		private class ChangeActionLevelRequest {
			public uint PlayerCharacterID { get; set; }
			public byte No { get; set; }
			public ushort ActionLevel { get; set; }
		}
		/// <summary>
		/// The value in `no` goes out next to the action level without any check. This is the only
		/// method here that takes a second value besides the character ID.
		/// </summary>
		public static IObservable<PlayerCharacter> ChangeActionLevel(uint playerCharacterId, byte no, ushort actionLevel)
		{
			var endpoint = "PlayerCharacterDebug/ChangeActionLevel";
			var param = new ChangeActionLevelRequest();
			param.PlayerCharacterID = playerCharacterId;
			param.No = no;
			param.ActionLevel = actionLevel;
			return GlobalContainer.WebApiRequester.Post<ChangeActionLevelRequest, PlayerCharacter>(endpoint, param);
		}
	}
}
