// Stands in for outside code the scripts name that cannot run here: the ad services (ShowAds,
// which prints that no ad is shown), the ad SDK's request and native ad types (empty), the 2D
// toolkit's sprite collection (empty) and the heat shader effect (a plain MonoBehaviour).
using UnityEngine;

public class ShowAds
{
    public static readonly ShowAds Instance = new ShowAds();

    public void ShowAdmobInterstitial() { Debug.Log("ShowAds.ShowAdmobInterstitial: no ad is shown"); }

    public void InitializeAdmobInterstitial() { Debug.Log("ShowAds.InitializeAdmobInterstitial: no ad is asked for"); }

    public void ShowUnityAd() { Debug.Log("ShowAds.ShowUnityAd: no ad is shown"); }

    public void ShowChartboost() { Debug.Log("ShowAds.ShowChartboost: no ad is shown"); }
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}

public class _2dxFX_Heat : MonoBehaviour
{
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class CustomNativeTemplateAd
    {
    }
}
