// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad service is reached; showing an ad prints
// a line and reports it back as finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback { get; set; } }

    public static class Advertisement
    {
        public static bool IsReady() { return true; }
        public static bool IsReady(string placementId) { return true; }
        public static void Show(string placementId, ShowOptions options) {
            Console.WriteLine("[ads] showing " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
