namespace Elsavio
{
    /// <summary>
    /// 設定情報クラス。
    /// </summary>
    public class Config
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public Config()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public Config(string webApiHost)
        {
            // SetWebApiHost can overwrite this later. The parameterless constructor leaves
            // WebApiHost null until it is set.
            WebApiHost = webApiHost;
        }

        /// <summary>
        /// WebApiホストを設定する。
        /// </summary>
        public void SetWebApiHost(string webApiHost)
        {
            // Replaces any host given at construction.
            WebApiHost = webApiHost;
        }

        /// <summary>
        /// WebApiのホストを取得する。
        /// </summary>
        public string WebApiHost { get; private set; }

        /// <summary>
        /// 編集ビューかどうかを判定する。
        /// </summary>
        public bool EditView { get; private set; }

        /// <summary>
        /// アセットバンドル。
        /// </summary>
        public string AssetBundle { get; private set; }
    }
}
