/*
 * Links a character ID to one day of a given event, as a daily boost entry.
 */
namespace Elsavio.Core.WebApi.Response.Event.HanbokoEvent
{
	public class HanbokoEventDailyBoostCharacter
	{
		public uint EventID                   { get; set; }
		public uint Day                       { get; set; }
		public uint CharacterID               { get; set; }
	}
}
