using System;

namespace Elsavio.UI
{
    /// <summary>
    /// 画面側で使う定数。サーバーの時刻 (Unix 秒) はこの起点からの秒数。
    /// </summary>
    public class Constant
    {
        public static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Gacha and lucky box
        public static readonly UnityEngine.Color TEXT_COLOR_NORMAL_WHITE = UnityEngine.Color.white;
        public static readonly UnityEngine.Color TEXT_COLOR_NEGATIVE_LIGHT = new UnityEngine.Color(1f, 0.45f, 0.45f);
        public static readonly uint DAILY_DRUG_ID = Core.Game.PurchaseBox.Constant.DAILY_DRUG_ID;
        public static readonly uint DAILY_DRUG_NUM = Core.Game.PurchaseBox.Constant.DAILY_DRUG_NUM;
        public static readonly byte DAILY_MISC_NUM = Core.Game.PurchaseBox.Constant.DAILY_MISC_NUM;
    }
}
