// Stand-in for the Google Mobile Ads plug-in: no ad network is reached. AdSize and AdRequest are the
// types that the game's GoogleMobileAds/Common interfaces name; the demo script's interstitial only
// logs that it was shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() => Debug.Log("Interstitial shown");
}
