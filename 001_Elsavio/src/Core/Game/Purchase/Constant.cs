/*
 * Holds purchase constants: a time limit for beginner purchases, a text key and stop windows for
 * each platform.
 */
using System;
using System.Collections.Generic;

namespace Elsavio.Core.Game.Purchase {

    public class Constant {

        public static readonly TimeSpan PRODUCT_BEGGINER_PURCHASE_LIMIT_TIME = TimeSpan.FromHours(72);

        public const string PRODUCT_GEM_WITH_LUCKY_BAG_PRESENT_BOX_TEXT_KEY_FORMAT = "PresentBox.Present.Product.Gem.With.Lucky_Bag";

        /// <summary>
        /// ConvertTimeToUtc treats these Unspecified-kind DateTimes as the machine's local time.
        /// The resulting UTC instants therefore depend on the server's time zone.
        /// </summary>
        public static readonly DateTime RELEASE_PURCHASE_STOP_TIME_END = TimeZoneInfo.ConvertTimeToUtc(new DateTime(2016, 8, 5, 13, 05, 00));
        /// <summary>
        /// Maps each platform to its stop windows, each keyed by its UTC start with its UTC end as
        /// the value. Every platform listed here currently holds the same single window.
        /// </summary>
        public static Dictionary<PurchasePlatform, Dictionary<DateTime, DateTime>> PURCHASE_STOP_TIME = new Dictionary<PurchasePlatform, Dictionary<DateTime, DateTime>>(){
            { PurchasePlatform.None, new Dictionary<DateTime, DateTime>() { { TimeZoneInfo.ConvertTimeToUtc(new DateTime(2017, 2, 24, 13, 00, 00)), TimeZoneInfo.ConvertTimeToUtc(new DateTime(2020, 12, 31, 23, 59, 59)) } } },
            { PurchasePlatform.Android, new Dictionary<DateTime, DateTime>() { { TimeZoneInfo.ConvertTimeToUtc(new DateTime(2017, 2, 24, 13, 00, 00)), TimeZoneInfo.ConvertTimeToUtc(new DateTime(2020, 12, 31, 23, 59, 59)) } } },
            { PurchasePlatform.iOS, new Dictionary<DateTime, DateTime>() { { TimeZoneInfo.ConvertTimeToUtc(new DateTime(2017, 2, 24, 13, 00, 00)), TimeZoneInfo.ConvertTimeToUtc(new DateTime(2020, 12, 31, 23, 59, 59)) } } },
            { PurchasePlatform.WebApp, new Dictionary<DateTime, DateTime>() { { TimeZoneInfo.ConvertTimeToUtc(new DateTime(2017, 2, 24, 13, 00, 00)), TimeZoneInfo.ConvertTimeToUtc(new DateTime(2020, 12, 31, 23, 59, 59)) } } },
        };
        /// <summary>
        /// Builds a new list on every access, so callers can change it without affecting others.
        /// Enum.GetValues returns the members sorted by underlying value, and None is included.
        /// </summary>
        public static List<PurchasePlatform> PURCHASE_PLATFORMS {
			get {
                var platforms = new List<PurchasePlatform>();
                foreach (var value in Enum.GetValues(typeof(PurchasePlatform))) {
                    platforms.Add((PurchasePlatform)value);
                }

                return platforms;
            }
		}
    }

}
