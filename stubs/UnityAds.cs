// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network is reached; each call prints
// what was asked.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    public static void Show() => Debug.Log("Unity Ads: show ad");

    public static class Banner
    {
        public static void Hide() => Debug.Log("Unity Ads: hide banner");
    }
}
