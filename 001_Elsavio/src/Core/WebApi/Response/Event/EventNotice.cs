/*
 * Data for an event notice: an event ID, text keys, three uint time points for opening, closing
 * and disappearing, and the event's kind from the game-side EventType enum.
 */
namespace Elsavio.Core.WebApi.Response.Event
{
	public class EventNotice
	{
		public uint              EventID              { get; set; }
		public string            TextKey              { get; set; }
		public uint              OpenedAt             { get; set; }
		public uint              ClosedAt             { get; set; }
		public uint              DisappearedAt        { get; set; }
		public string            InformationTextKey   { get; set; }
		public Game.Event.EventType EventType            { get; set; }
	}
}
