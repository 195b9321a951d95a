/*
 * Global daily reset hour; the arena and Hanboko event namespaces each declare their own value of
 * 13, which shadows this one for code inside them.
 */
namespace Elsavio.Core.Game
{
    public class Constant
    {
		public const byte DAILY_RESET_HOUR = 5;
	}
}
