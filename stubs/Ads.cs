// Stand-in for the ad networks: each component prints which network showed an ad.
using UnityEngine;

public class UnityAdsPlay : MonoBehaviour
{
    public void ShowAd() => print("ad: Unity Ads");
}

public class Applovin_example : MonoBehaviour
{
    public void showAddFullScreen() => print("ad: AppLovin");
}

public class ChartBoostC : MonoBehaviour
{
    public void ShowCharboostAd() => print("ad: Chartboost");
}
