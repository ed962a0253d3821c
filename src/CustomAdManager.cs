using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the interstitial (the default Unity Ads placement) when one is ready.
/// </summary>
public class CustomAdManager : Singleton<CustomAdManager>
{
    public void InterstitialAttempt()
    {
        if (!Advertisement.IsReady())
        {
            Debug.Log("Ads not ready for default placement");
            return;
        }

        Advertisement.Show();
    }
}
