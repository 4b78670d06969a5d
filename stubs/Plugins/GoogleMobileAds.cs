// Stand-in for AdMob (GoogleMobileAds.Api), an ad service that is not here. With no ad service a
// load fails with a message and no video is ever loaded. Only a test's own call (LoadedForTest)
// makes a video loaded and says whether watching it earns the reward.
// AdFailedToLoadEventArgs is the plug-in's own file in src/.
using System;

namespace GoogleMobileAds.Api
{
    public enum Gender { Unknown, Male, Female }

    public class Reward : EventArgs { }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();

        bool? loadedRewarding;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            if (loadedRewarding.HasValue)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad service" });
        }

        public bool IsLoaded() { return loadedRewarding.HasValue; }

        public void Show()
        {
            if (!loadedRewarding.HasValue)
                return;
            bool rewarding = loadedRewarding.Value;
            loadedRewarding = null;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            if (rewarding)
                OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>For a test: a video is loaded, and watching it rewards or not; null: none is.</summary>
        public void LoadedForTest(bool? rewarding) { loadedRewarding = rewarding; }
    }
}
