// Plain stand-ins for the ad services, which are not to be had here: no network; each call only
// logs which ad was asked for, so that a run shows it.
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        Default
    }

    public static class CBExternal
    {
        public static void showInterstitial(CBLocation location) => Debug.Log("Ad: Chartboost interstitial at " + location);
    }
}

namespace HeyzapAds
{
    public static class HZInterstitialAd
    {
        public static void show(string tag) => Debug.Log("Ad: Heyzap interstitial at " + tag);
    }
}

namespace VoxelBusters.AdsKit
{
    public static class AdNetwork
    {
        public static void loadAdNetwork() => Debug.Log("Ad: AdsKit network loaded");
    }
}

public static class AdMob
{
    public static void StartAdMob() => Debug.Log("Ad: AdMob banner started");
    public static void StopAdMob() => Debug.Log("Ad: AdMob banner stopped");
}
