/*
 * Wraps the AppsFlyer SDK in one shared instance that reports game events. Instance builds it, and
 * Initialize passes the dev key, app ID and debug flag to AppsFlyer. RelatePlayerID ties later
 * events to a player. Each Track method builds a dictionary of string event values and sends it
 * through _trackEvent to AppsFlyer.trackRichEvent.
 */
namespace Elsavio.Advertising
{
    using System.Collections.Generic;
    
    public class AdvertisingManager
    {
        private const string APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";
		
		private const string IOS_APP_ID = "YOUR_IOS_APP_ID";
		private const string IOS_APP_ID_DEVELOPMENT = "YOUR_IOS_APP_ID_DEVELOPMENT";
		
		private const string ANDROID_PACKAGE_NAME = "com.example.game";
		private const string ANDROID_PACKAGE_NAME_DEVELOPMENT = "com.example.gameDev";
		
		private const string APP_ID = "com.example.game";

        private const string GAME_START_EVENT_NAME = "af_login";
        private const string PLAYER_LEVEL_UP_EVENT_NAME = "player_level";
        private const string STORY_STAGE_CLEAR_EVENT_NAME = "af_level_archieved";
        private const string PURCHASE_EVENT_NAME = "af_purchase";
        
        private static AdvertisingManager _instance;
        
        private readonly bool _debug;
        
        private AdvertisingManager(bool debug)
        {
            _debug = debug;
        }
        
        /// <summary>
        /// The debug flag only counts on the first call, when the instance is built; later calls
        /// return the stored instance and ignore their argument, so Instance(false) after
        /// Instance(true) still has debug on.
        /// </summary>
        public static AdvertisingManager Instance(bool debug)
        {
            if (_instance == null) {
                _instance = new AdvertisingManager(debug);
            }
            return _instance;
        }
        
        public void Initialize()
        {
            AppsFlyer.init(APPSFLYER_DEV_KEY);
            AppsFlyer.setAppID(AdvertisingManager.APP_ID);
            AppsFlyer.setIsDebug(_debug);
        }
        
        public void RelatePlayerID(uint playerId)
        {
            // The numeric ID is sent as its decimal text, e.g. 1234 becomes "1234".
            AppsFlyer.setCustomerUserID(playerId.ToString());
        }
        
        public void TrackGameStart()
        {
            // The event is sent with an empty dictionary, so it carries no values.
            _trackEvent(AdvertisingManager.GAME_START_EVENT_NAME, new Dictionary<string, string>());
        }
        
        public void TrackPlayerLevelUp(ushort newPlayerLevel)
        {
            _trackEvent(AdvertisingManager.PLAYER_LEVEL_UP_EVENT_NAME, new Dictionary<string, string> {
                { "level", newPlayerLevel.ToString() }
            });
        }
        
        public void TrackStoryStageClear(uint storyStageId)
        {
            _trackEvent(AdvertisingManager.STORY_STAGE_CLEAR_EVENT_NAME, new Dictionary<string, string> {
                { "af_level", storyStageId.ToString() }
            });
        }
        
        public void TrackPurchase(Aiming.Product product)
        {
            // Revenue is the product's whole-number Price as text, e.g. 480 becomes "480";
            // quantity is always "1" and the currency is fixed to JPY.
            _trackEvent(AdvertisingManager.PURCHASE_EVENT_NAME, new Dictionary<string, string> {
                { "af_revenue", product.Price.ToString() },
                { "af_content_id", product.PlatformProductID },
                { "af_quantity", "1" },
                { "af_currency", "JPY" }
            });
        }
        
        private void _trackEvent(string eventName, Dictionary<string, string> eventValue)
        {
            AppsFlyer.trackRichEvent(eventName, eventValue);
        }
    }
}
