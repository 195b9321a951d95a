// Stand-in for Google Play Games (and UnityEngine.Social's progress report): sign-in succeeds, reports are recorded.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public enum UIStatus { Valid, NotAuthorized }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;
        static readonly List<KeyValuePair<string, double>> reported = new List<KeyValuePair<string, double>>();
        bool activated, authenticated;

        public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesClientConfiguration Configuration { get; private set; }
        public static ReadOnlyCollection<KeyValuePair<string, double>> ReportedProgress { get { return reported.AsReadOnly(); } }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Configuration = configuration; }
        public static PlayGamesPlatform Activate() { Instance.activated = true; return Instance; }

        public void Authenticate(Action<bool> callback, bool silent = false)
        {
            EngineLoop.Post(() => { authenticated = true; callback(true); });
        }

        public bool IsAuthenticated() { return authenticated; }

        public void ShowAchievementsUI(Action<UIStatus> callback)
        {
            var status = authenticated ? UIStatus.Valid : UIStatus.NotAuthorized;
            if (callback != null) EngineLoop.Post(() => callback(status));
        }

        internal void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            bool ok = activated && authenticated;
            EngineLoop.Post(() =>
            {
                if (ok) reported.Add(new KeyValuePair<string, double>(achievementId, progress));
                if (callback != null) callback(ok);
            });
        }
    }
}

namespace UnityEngine
{
    public static partial class Social
    {
        // Goes to the active platform: Google Play once PlayGamesPlatform.Activate has run, else it fails.
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress(achievementID, progress, callback);
        }
    }
}
