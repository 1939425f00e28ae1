// Stand-in for the Chartboost ad SDK: no ad network is reached; each call prints what was asked.
using UnityEngine;

namespace ChartboostSDK;

public static class CBLocation
{
    public const string Default = "Default";
}

public static class Chartboost
{
    public static void showInterstitial(string location) => Debug.Log("Chartboost: show interstitial at " + location);
}
