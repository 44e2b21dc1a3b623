// Stand-in for the Unity Ads service (not rebuilt): no ad is shown; every show is logged, counted
// and finishes at once; the banner only keeps a shown flag.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static int ShowCount { get; private set; }

        public static void Initialize(string gameId, bool testMode = false)
        {
            isInitialized = true;
        }

        /// <summary>
        /// The placement is ignored: after Initialize every placement is ready, unlike Unity Ads,
        /// which reports readiness per placement.
        /// </summary>
        public static bool IsReady(string placementId = null)
        {
            return isInitialized;
        }

        public static void Show(string placementId = null)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowCount++;
            Debug.Log("Advertisement: ad '" + (placementId ?? "default") + "' (nothing shown here)");
            if (options != null && options.resultCallback != null)
                options.resultCallback(ShowResult.Finished);
        }

        public static class Banner
        {
            public static bool isShown { get; private set; }

            public static void Show(string placementId = null)
            {
                isShown = true;
            }

            public static void Hide(bool destroy = false)
            {
                isShown = false;
            }
        }
    }
}
