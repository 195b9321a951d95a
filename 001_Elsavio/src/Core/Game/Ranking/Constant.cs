/*
 * Ranking ids for the daily guild and arena rankings; the two are distinct.
 */
namespace Elsavio.Core.Game.Ranking {

    public class Constant {

        public const uint DAILY_GUILD_RANKING_ID = 1;
        public const uint DAILY_ARENA_RANKING_ID = 2;

    }

}
