using Elsavio.Advertising;
using Elsavio.GlobalModal;
using Elsavio.Localization;
using Elsavio.MessagePackSerializers;
using Elsavio.Random;
using Elsavio.Social;
using Elsavio.TimeUtil;
using Elsavio.WebApi;
using MsgPack.Serialization;

namespace Elsavio
{
    /// <summary>
    /// アプリ全体で共有するインスタンスの置き場。
    /// </summary>
    public static class GlobalContainer
    {
        private static Container _container = new Container();

        static GlobalContainer()
        {
            SerializerRegistration.RegisterAll(SerializationContext.Default);
            _setFactories();
        }

        private static void _setFactories()
        {
            _container.SetFactory(() => new Config());
            _container.SetFactory(() => new Logger());
            _container.SetFactory<ITimeHandler>(() => new TimeHandler());
            _container.SetFactory<IGlobalModalHandler>(() => new GlobalModalHandler());
            _container.SetFactory<IRandomGenerator>(() => new RandomGenerator());
            _container.SetFactory(() => new LocalizationManager());
            _container.SetFactory<IWebApiRequester>(() => new WebApiRequester());
            // Sign-in, purchase, ads, push and Google Play
            _container.SetFactory(() => AdvertisingManager.Instance(UnityEngine.Debug.isDebugBuild));
            _container.SetFactory(() => new PushNotification.NotificationManager());
            _container.SetFactory(() => new GooglePlayGameServiceManager());
        }

        public static Config Config { get { return _container.Get<Config>(); } }
        public static Logger Logger { get { return _container.Get<Logger>(); } }
        public static ITimeHandler TimeHandler { get { return _container.Get<ITimeHandler>(); } }
        public static IGlobalModalHandler GlobalModalHandler { get { return _container.Get<IGlobalModalHandler>(); } }
        public static IRandomGenerator RandomGenerator { get { return _container.Get<IRandomGenerator>(); } }
        public static LocalizationManager LocalizationManager { get { return _container.Get<LocalizationManager>(); } }
        public static IWebApiRequester WebApiRequester { get { return _container.Get<IWebApiRequester>(); } }
        // Sign-in, purchase, ads, push and Google Play
        public static AdvertisingManager AdvertisingManager { get { return _container.Get<AdvertisingManager>(); } }
        public static PushNotification.NotificationManager NotificationManager { get { return _container.Get<PushNotification.NotificationManager>(); } }
        public static GooglePlayGameServiceManager GooglePlayGameServiceManager { get { return _container.Get<GooglePlayGameServiceManager>(); } }

        public static uint PlayerID { get; private set; }
        public static string SessionID { get; private set; }
        public static string MasterVersion { get; private set; }

        public static void SetPlayerIDAndSessionID(uint playerID, string sessionID)
        {
            PlayerID = playerID;
            SessionID = sessionID;
        }

        public static void SetMasterVersion(string masterVersion)
        {
            MasterVersion = masterVersion;
        }

        /// <summary>
        /// セッションを破棄する。
        /// </summary>
        public static void ClearSession()
        {
            PlayerID = 0;
            SessionID = null;
        }

        /// <summary>
        /// マスタデータを破棄する。次のログインで取り直す。
        /// </summary>
        public static void ClearMaster()
        {
            MasterVersion = null;
        }

        /// <summary>
        /// 端末に保存したキャッシュを全て破棄し、初期状態に戻す。
        /// </summary>
        public static void ClearCache()
        {
            Clear();
        }

        /// <summary>
        /// 全てを初期状態に戻す。設定 (Config) は引き継ぐ。
        /// </summary>
        public static void Clear()
        {
            var config = Config;
            ClearSession();
            MasterVersion = null;
            _container.Clear();
            _setFactories();
            _container.SetFactory(() => config);
        }
    }
}
