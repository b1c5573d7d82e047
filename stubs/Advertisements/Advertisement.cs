// A plain stand-in for the ad network (Unity Ads): no ad is fetched or shown. It reports a video
// ready and, when one is shown, the result set here; a test or the console's `ads` command may set
// it to not ready or skipped.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Whether the network has a video to show, for every placement.
        /// </summary>
        public static bool isReady = true;

        /// <summary>
        /// What a shown video reports to its callback: watched to the end unless a test says
        /// otherwise.
        /// </summary>
        public static ShowResult showResult = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return isReady;
        }

        /// <summary>
        /// "Shows" the video at once and hands showResult to the callback; a video asked for when
        /// none is ready fails.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = isReady ? showResult : ShowResult.Failed;
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }

        public static class Banner
        {
            /// <summary>
            /// Whether a banner is on screen.
            /// </summary>
            public static bool isShowing;

            public static void Show(string placementId)
            {
                isShowing = true;
            }

            public static void Hide()
            {
                isShowing = false;
            }
        }
    }
}
