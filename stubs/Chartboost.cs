// Stand-in for the Chartboost ad SDK (ChartboostSDK), an ad service that is not on this machine:
// it serves no ads. Caching a location holds a blank ad there; showing a held ad raises the events
// the SDK raises for it and uses it up; showing where none is held raises the failure event.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        readonly string locationName;
        CBLocation(string name) { locationName = name; }

        public static readonly CBLocation Default = new CBLocation("Default");
        public static readonly CBLocation Achievements = new CBLocation("Achievements");
        public static readonly CBLocation GameScreen = new CBLocation("Game Screen");
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
        public static readonly CBLocation IAPStore = new CBLocation("IAP Store");
        public static readonly CBLocation LeaderBoard = new CBLocation("Leaderboard");
        public static readonly CBLocation LevelComplete = new CBLocation("Level Complete");

        public override string ToString() { return locationName; }
    }

    public enum CBImpressionError { Internal, NoAdFound }

    public enum CBClickError { Internal }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Action<CBLocation> didDisplayInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
        public static event Action<CBLocation> didDismissMoreApps;
        public static event Action<CBLocation> didCloseMoreApps;
        public static event Action<CBLocation> didClickMoreApps;
        public static event Action<CBLocation> didCacheMoreApps;
        public static event Func<CBLocation, bool> shouldDisplayMoreApps;
        public static event Action<CBLocation> didDisplayMoreApps;
        public static event Action<CBLocation, CBClickError> didFailToRecordClick;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didClickRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDisplayRewardedVideo;
        public static event Action<CBLocation> didCacheInPlay;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInPlay;
        public static event Action didPauseClickForConfirmation;
        public static event Action<CBLocation> willDisplayVideo;

        public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }
        public static bool hasRewardedVideo(CBLocation location) { return rewardedVideos.Contains(location); }

        public static void cacheInterstitial(CBLocation location)
        {
            interstitials.Add(location);
            didCacheInterstitial?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            rewardedVideos.Add(location);
            didCacheRewardedVideo?.Invoke(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!interstitials.Remove(location)) { didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound); return; }
            if (!Allowed(shouldDisplayInterstitial, location)) return;
            didDisplayInterstitial?.Invoke(location);
            didCloseInterstitial?.Invoke(location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!rewardedVideos.Remove(location)) { didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound); return; }
            if (!Allowed(shouldDisplayRewardedVideo, location)) return;
            didDisplayRewardedVideo?.Invoke(location);
            if (skipNextVideo) skipNextVideo = false;
            else didCompleteRewardedVideo?.Invoke(location, 0);
            didCloseRewardedVideo?.Invoke(location);
        }

        static bool Allowed(Func<CBLocation, bool> ask, CBLocation location)
        {
            if (ask == null) return true;
            foreach (Func<CBLocation, bool> f in ask.GetInvocationList())
                if (!f(location)) return false;
            return true;
        }

        /// <summary>Host only: the viewer closes the next rewarded video before its end.</summary>
        public static bool skipNextVideo;

        /// <summary>Host only: drops every held ad.</summary>
        public static void Reset()
        {
            skipNextVideo = false;
            interstitials.Clear();
            rewardedVideos.Clear();
        }
    }
}
