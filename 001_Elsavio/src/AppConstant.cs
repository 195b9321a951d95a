namespace Elsavio
{
    /// <summary>
    /// アプリ全体で使用される定数
    /// </summary>
    public class AppConstant
    {
        /// <summary>
        /// アプリケーションバージョン
        /// </summary>
        public const string APP_VERSION = "1.5.0";
    }
}
