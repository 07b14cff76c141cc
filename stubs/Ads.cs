// Stand-in for the ad services, not the services themselves: each call prints what was asked, and no ad is shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady()
        {
            Console.WriteLine("Advertisement.IsReady");
            return true;
        }

        public static void Show(string placementId) { Console.WriteLine("Advertisement.Show " + placementId); }
    }
}

public static class DorbeVan
{
    public enum TeldetixAdPostion
    {
        TOP_LEFT
    }

    public static void ShowAddBanner(TeldetixAdPostion position) { Console.WriteLine("DorbeVan.ShowAddBanner " + position); }

    public static void ShowInterstitial() { Console.WriteLine("DorbeVan.ShowInterstitial"); }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
