/*
 * Sides are numbered 1 and 2, so a default-valued 0 names neither side.
 */
namespace Elsavio.Core.Game.Event.ArenaEvent
{
	public class Enums
	{
		public enum OffenseOrDefense
		{
			Offense = 1,
			Defense = 2,
		}
	}
}
