// A plain stand-in for the ad network (Unity Ads): the options a video is shown with.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }
}
