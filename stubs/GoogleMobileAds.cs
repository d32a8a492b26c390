// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad service is reached; a load
// records and prints the ad unit id, a destroy prints it.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        public List<string> testDevices = new List<string>();

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder AddTestDevice(string deviceId) { request.testDevices.Add(deviceId); return this; }
            public AdRequest Build() { return request; }
        }
    }

    public class BannerView
    {
        public static readonly List<string> loaded = new List<string>();
        readonly string unitId;
        /// <summary>
        /// Size and position are ignored in this stub, while the plug-in's BannerView uses them to
        /// size and place the banner on screen.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position) { unitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded.Add(unitId); Console.WriteLine("ad: banner " + unitId); }
    }

    public class InterstitialAd
    {
        public static readonly List<string> loaded = new List<string>();
        readonly string unitId;
        public InterstitialAd(string adUnitId) { unitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded.Add(unitId); Console.WriteLine("ad: interstitial " + unitId); }
        public void Destroy() { Console.WriteLine("ad: interstitial destroyed " + unitId); }
    }
}
