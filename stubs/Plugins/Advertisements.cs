// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: every
// placement is ready, and showing one prints it and reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed, Skipped, Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static bool IsReady(string placementId) => true;

        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad: " + placementId + " shown");
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
