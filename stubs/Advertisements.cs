// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: every
// placement is ready, and one shown is a line in the log and is watched to the end.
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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static bool IsReady(string placementId) => true;

        public static void Show() => Show("default", null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Unity Ads shown: " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
