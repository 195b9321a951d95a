/*
 * Static holder of app-wide services, resolved through a private Container whose factories
 * _setFactories registers; each property asks the container for its type, and the banner and chat
 * factories read MasterManager.ConfigMaster when they run. Session fields (PlayerID, SessionID,
 * MasterVersion) sit beside it. Three load depths are offered, and the two larger ones refresh
 * localized texts once masters load. Reset comes in several forms, and Clear rebuilds every
 * factory while keeping the current Config and the LinkManager.
 */
using System;
using Elsavio.Advertising;
using Elsavio.Aiming;
using Elsavio.AssetBundle;
using Elsavio.Banner;
using Elsavio.Cache;
using Elsavio.Core.Game.AssetBundle;
using Elsavio.GlobalModal;
using Elsavio.Localization;
using Elsavio.Master;
using Elsavio.MessagePackSerializers;
using Elsavio.Random;
using Elsavio.Repositories;
using Elsavio.Sound;
using Elsavio.Social;
using Elsavio.TimeUtil;
using Elsavio.WebApi;
using MsgPack.Serialization;
using UniRx;

namespace Elsavio
{
    /// <summary>
    /// アプリ全体で共有するインスタンスの置き場。
    /// </summary>
    public static class GlobalContainer
    {
        /// <summary>
        /// Only this container is emptied and refilled by Clear; its contents come solely from the
        /// factories set below plus the preserved Config.
        /// </summary>
        private static Container _container = new Container();

        /// <summary>
        /// Runs once, before the first use of any GlobalContainer member, so serializers are
        /// registered before any service is obtained through the container.
        /// </summary>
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
            // Masters, asset bundles, sound and banners
            _container.SetFactory(() => new MasterManager());
            _container.SetFactory(() => new AssetBundleManager());
            _container.SetFactory(() => new SoundManager(new SoundFactory()));
            // Reads MasterManager.ConfigMaster at the moment this factory runs, going through the
            // container for MasterManager itself; the chat manager's factory below does the same
            // for its polling interval.
            _container.SetFactory(() => new BannerFactory(MasterManager.ConfigMaster.GetImageBaseUrl(), MasterManager.ConfigMaster.GetImageVersionHash()));
            // Sign-in, purchase, ads, push and Google Play
            _container.SetFactory(() => AdvertisingManager.Instance(UnityEngine.Debug.isDebugBuild));
            _container.SetFactory(() => new PushNotification.NotificationManager());
            _container.SetFactory(() => new GooglePlayGameServiceManager());
            // Player state
            _container.SetFactory(() => new RepositoryManager());
            // Chat
            _container.SetFactory(() => new Chat.ChatManager(MasterManager.ConfigMaster.GetPollingInterval()));
        }

        /// <summary>
        /// Each accessor resolves through the container on every call; none keeps its own field
        /// except LinkManager below.
        /// </summary>
        public static Config Config { get { return _container.Get<Config>(); } }
        public static Logger Logger { get { return _container.Get<Logger>(); } }
        public static ITimeHandler TimeHandler { get { return _container.Get<ITimeHandler>(); } }
        public static IGlobalModalHandler GlobalModalHandler { get { return _container.Get<IGlobalModalHandler>(); } }
        public static IRandomGenerator RandomGenerator { get { return _container.Get<IRandomGenerator>(); } }
        public static LocalizationManager LocalizationManager { get { return _container.Get<LocalizationManager>(); } }
        public static IWebApiRequester WebApiRequester { get { return _container.Get<IWebApiRequester>(); } }
        // Masters, asset bundles, sound and banners
        public static MasterManager MasterManager { get { return _container.Get<MasterManager>(); } }
        public static AssetBundleManager AssetBundleManager { get { return _container.Get<AssetBundleManager>(); } }
        public static SoundManager SoundManager { get { return _container.Get<SoundManager>(); } }
        public static BannerFactory BannerFactory { get { return _container.Get<BannerFactory>(); } }
        // Sign-in, purchase, ads, push and Google Play (the Link SDK is set up once per process, so LinkManager outlives Clear)
        private static LinkManager _linkManager;
        /// <summary>
        /// Lazy: the first read calls LinkManager.Instance with Unity's debug-build flag and stores
        /// the result; later reads return the stored instance.
        /// </summary>
        public static LinkManager LinkManager { get { return _linkManager ?? (_linkManager = LinkManager.Instance(UnityEngine.Debug.isDebugBuild)); } }
        public static AdvertisingManager AdvertisingManager { get { return _container.Get<AdvertisingManager>(); } }
        public static PushNotification.NotificationManager NotificationManager { get { return _container.Get<PushNotification.NotificationManager>(); } }
        public static GooglePlayGameServiceManager GooglePlayGameServiceManager { get { return _container.Get<GooglePlayGameServiceManager>(); } }
        // Player state
        public static RepositoryManager RepositoryManager { get { return _container.Get<RepositoryManager>(); } }
        // Chat
        public static Chat.ChatManager ChatManager { get { return _container.Get<Chat.ChatManager>(); } }

        /// <summary>
        /// Set together by SetPlayerIDAndSessionID and reset to 0 and null by ClearSession.
        /// </summary>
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
        /// ログイン前に要るもの: ConfigMaster (これで MasterVersion が決まる)。
        /// </summary>
        public static IObservable<Unit> LoadMinimum()
        {
            // Discards the MasterManager value, leaving callers only a completion signal.
            return MasterManager.LoadMinimum().Select(_ => Unit.Default);
        }

        /// <summary>
        /// タイトル画面に要るもの: そのためのマスタ、文言、最小段階のアセットバンドル。
        /// </summary>
        public static IObservable<Unit> LoadForFirstScene()
        {
            // Texts are swapped in after masters load and before asset bundles start, so any text
            // lookup during bundle loading already sees the new text master.
            return MasterManager.LoadForFirstScene()
                .Do(masterManager => LocalizationManager.SetDynamicTexts(masterManager.TextMaster))
                .SelectMany(_ => AssetBundleManager.LoadForFirstScene())
                .Select(_ => Unit.Default);
        }

        /// <summary>
        /// 全マスタ、続いて step までのアセットバンドルを読む。loadProgress には今読んでいるもの
        /// (MasterManager, AssetBundleManager) の型を、他の二つにはそれぞれの (読んだ数, 全数) を報告する。
        /// </summary>
        public static IObservable<Unit> LoadAll(Step step, IProgress<Type> loadProgress, IProgress<ProgressStatus> masterProgress, IProgress<ProgressStatus> assetBundleProgress)
        {
            // Defer delays the progress report and MasterManager.LoadAll until subscription, so
            // calling LoadAll alone starts nothing and each subscription reports afresh.
            return Observable.Defer(() =>
                {
                    loadProgress.Report(typeof(MasterManager));
                    return MasterManager.LoadAll(masterProgress);
                })
                .Do(masterManager => LocalizationManager.SetDynamicTexts(masterManager.TextMaster))
                .SelectMany(_ =>
                {
                    loadProgress.Report(typeof(AssetBundleManager));
                    return AssetBundleManager.LoadAll(step, assetBundleProgress);
                })
                .Select(_ => Unit.Default);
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
        /// マスタデータ (保持分と端末の保存分) とセッションを破棄する。次のログインでサーバから取り直す。
        /// </summary>
        public static void ClearMaster()
        {
            // MasterManager.ClearCache also replaces every master object, so references held
            // elsewhere to old masters stop tracking new loads.
            MasterManager.ClearCache();
            MasterVersion = null;
            ClearSession();
        }

        /// <summary>
        /// 端末に保存したキャッシュを全て破棄し、初期状態に戻す。
        /// </summary>
        public static void ClearCache()
        {
            LocalStorage.ClearAll();
            // Bundles are unloaded with true before Clear, which itself calls the no-argument
            // UnloadAll.
            AssetBundleManager.UnloadAll(true);
            Clear();
        }

        /// <summary>
        /// 全てを初期状態に戻す。設定 (Config) は引き継ぐ。
        /// </summary>
        public static void Clear()
        {
            // Read before the container is emptied so the same Config instance can be handed back
            // to the rebuilt container below.
            var config = Config;
            // Checked with Contains so only an existing SoundManager or AssetBundleManager is
            // disposed or unloaded.
            if (_container.Contains<SoundManager>())
            {
                SoundManager.Dispose();
            }
            if (_container.Contains<AssetBundleManager>())
            {
                AssetBundleManager.UnloadAll();
            }
            ClearSession();
            MasterVersion = null;
            _container.Clear();
            _setFactories();
            // Set after _setFactories has registered a fresh Config factory; this second
            // registration supplies the saved instance.
            _container.SetFactory(() => config);
        }
    }
}
