/*
 * Holds refund settings: a mail-address length cap, a UTC refund window, and per-language unit
 * price, currency label and account-type names. Each map has only language ID 1, so a lookup for
 * any other ID finds no entry.
 */
using System;

using System.Collections.Generic;

namespace Elsavio.Core.Game.Refund
{
    public class Constant
    {
        public const ushort MAX_NUMBER_OF_MAIL_ADDRESS_CHARACTERS = 256;

        /// <summary>
        /// These DateTime values have Kind Unspecified, which ConvertTimeToUtc reads as the host's
        /// local time, so the stored UTC instants depend on the server's time zone setting.
        /// </summary>
        public static readonly DateTime REFUND_START_TIME = TimeZoneInfo.ConvertTimeToUtc(new DateTime(2017, 4, 27, 13, 00, 00, 000));
        public static readonly DateTime REFUND_END_TIME = TimeZoneInfo.ConvertTimeToUtc(new DateTime(2017, 7, 31, 23, 59, 59, 000));

        public static Dictionary<ushort/*languageID*/, byte> LANGUAGE_ID_TO_PRODUCT_UNIT_PRICE_MAP = new Dictionary<ushort, byte>()
        {
            { 1/*日本語*/, 5 },
        };

        public static Dictionary<ushort/*languageID*/, string> LANGUAGE_ID_TO_CURRENCY_MAP = new Dictionary<ushort, string>()
        {
            { 1/*日本語*/, "円" },
        };

        public static Dictionary<ushort/*languageID*/, Dictionary<AccountType, string>> LANGUAGE_ID_TO_ACCOUNT_TYPE_TO_NAME_MAP = new Dictionary<ushort, Dictionary<AccountType, string>>()
        {
            {
                1/*日本語*/, new Dictionary<AccountType, string>()
                {
                    { AccountType.Normal, "普通" },
                    { AccountType.Current, "当座" },
                }
            },
        };
    }
}
