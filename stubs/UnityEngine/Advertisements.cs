// Stand-in for the ads service: no ad is shown; it prints the placement and reports the ad as
// watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
