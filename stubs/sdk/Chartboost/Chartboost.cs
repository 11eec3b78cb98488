// Stand-in for the Chartboost ads SDK (namespace ChartboostSDK): Chartboost's cache/has/show calls
// for interstitials and rewarded videos and the events the project's scripts subscribe to, and
// CBLocation. No ad is fetched or drawn: cache marks an ad at a location ready, show plays a ready
// one by raising its events at once, after which it is no longer cached. The enums in the
// project's CBEnums.cs are the project's own and are not declared here. No vendor code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    /// <summary>A named ad placement; two locations are equal when their names are.</summary>
    public sealed class CBLocation : IEquatable<CBLocation>
    {
        public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");

        private readonly string name;

        private CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
        public bool Equals(CBLocation other) => !ReferenceEquals(other, null) && other.name == name;
        public override bool Equals(object obj) => Equals(obj as CBLocation);
        public override int GetHashCode() => name.GetHashCode();
        public static bool operator ==(CBLocation a, CBLocation b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        public static bool operator !=(CBLocation a, CBLocation b) => !(a == b);
    }

    public static class Chartboost
    {
        /// <summary>What a completed rewarded video reports in didCompleteRewardedVideo (the reward
        /// set for the placement on the ad dashboard).</summary>
        public static int RewardedVideoReward = 1;

        /// <summary>Whether the interstitials shown are videos, which raise willDisplayVideo.</summary>
        public static bool InterstitialIsVideo;

        private static readonly HashSet<CBLocation> cachedInterstitials = new HashSet<CBLocation>();
        private static readonly HashSet<CBLocation> cachedRewardedVideos = new HashSet<CBLocation>();

        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> willDisplayVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;

        static Chartboost()
        {
            Host.Resetting += () =>
            {
                cachedInterstitials.Clear(); cachedRewardedVideos.Clear(); RewardedVideoReward = 1; InterstitialIsVideo = false;
                didDismissInterstitial = null; willDisplayVideo = null; didCompleteRewardedVideo = null; didDismissRewardedVideo = null;
            };
        }

        public static void cacheInterstitial(CBLocation location) => cachedInterstitials.Add(location);
        public static bool hasInterstitial(CBLocation location) => cachedInterstitials.Contains(location);

        /// <summary>Shows a ready interstitial: it leaves the cache, then (a video first raising
        /// willDisplayVideo) is dismissed.</summary>
        public static void showInterstitial(CBLocation location)
        {
            if (!cachedInterstitials.Remove(location)) return;
            if (InterstitialIsVideo) willDisplayVideo?.Invoke(location);
            didDismissInterstitial?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location) => cachedRewardedVideos.Add(location);
        public static bool hasRewardedVideo(CBLocation location) => cachedRewardedVideos.Contains(location);

        /// <summary>Plays a ready rewarded video: it leaves the cache, then willDisplayVideo,
        /// didCompleteRewardedVideo (with RewardedVideoReward) and didDismissRewardedVideo are
        /// raised in that order.</summary>
        public static void showRewardedVideo(CBLocation location)
        {
            if (!cachedRewardedVideos.Remove(location)) return;
            willDisplayVideo?.Invoke(location);
            didCompleteRewardedVideo?.Invoke(location, RewardedVideoReward);
            didDismissRewardedVideo?.Invoke(location);
        }
    }
}
