/*
 * Enums for ad image orientation, image role, local or remote image URL, and how an ad showing
 * ended.
 */
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ImageOrientation
    {
        Landscape,
        Portrait
    };

    public enum ImageType
    {
        Frame,
        Base,
        Close,
        CloseActiveArea
    };

    public enum ImageURLType
    {
        Local,
        Remote
    };

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    };
}
