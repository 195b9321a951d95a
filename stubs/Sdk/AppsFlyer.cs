// Stand-in for the AppsFlyer SDK: records what it is given and does nothing else.
using System.Collections.Generic;
using System.Collections.ObjectModel;

public static class AppsFlyer
{
    static readonly List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static string DevKey { get; private set; }
    public static string AppID { get; private set; }
    public static bool IsDebug { get; private set; }
    public static string CustomerUserID { get; private set; }
    public static ReadOnlyCollection<KeyValuePair<string, Dictionary<string, string>>> TrackedEvents { get { return events.AsReadOnly(); } }

    public static void init(string devKey) { DevKey = devKey; }
    public static void setAppID(string appId) { AppID = appId; }
    public static void setIsDebug(bool debug) { IsDebug = debug; }
    public static void setCustomerUserID(string id) { CustomerUserID = id; }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, new Dictionary<string, string>(eventValues)));
    }
}
