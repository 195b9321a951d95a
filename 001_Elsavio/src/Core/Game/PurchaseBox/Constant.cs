/*
 * Daily purchase box grants: a free gem amount plus two item ids, each with a count.
 */
namespace Elsavio.Core.Game.PurchaseBox {
    public class Constant {

        public const byte DAILY_FREE_GEM = 120;

        public static uint DAILY_MISC_ID = 90411009;
        public static byte DAILY_MISC_NUM = 3;

        public static uint DAILY_DRUG_ID = 50306005;
        public static uint DAILY_DRUG_NUM = 1;
    }

}
