// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not here. With no ad
// service no ad is ever ready. Only a test's own call (ReadyForTest) makes one ad ready and says
// how showing it will end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowResult? nextAd;

        public static void Initialize(string gameId) { }
        public static void Initialize(string gameId, bool testMode) { }

        public static bool IsReady(string placementId) { return nextAd.HasValue; }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = nextAd ?? ShowResult.Failed;
            nextAd = null;
            options.resultCallback?.Invoke(result);
        }

        /// <summary>For a test: one ad is ready and ends with the given result; null: none is.</summary>
        public static void ReadyForTest(ShowResult? result) { nextAd = result; }
    }
}
