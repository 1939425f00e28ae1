using UnityEngine.Advertisements;
using ChartboostSDK;

/// <summary>
/// The ads the scenes ask for; one instance lives for the whole run, whichever scene starts first.
/// </summary>
public class AdsHandler
{
    public static readonly AdsHandler Instance = new AdsHandler();

    public void ShowUnityAd()
    {
        Advertisement.Show();
    }

    public void HideBanner()
    {
        Advertisement.Banner.Hide();
    }

    public void ShowChartbost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }
}
