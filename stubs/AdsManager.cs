// Stand-in for the game's ad layer (AdsManager over three ad networks). It shows no ad: each call
// prints a line, and it keeps which banner position is up (null after HideBanner) and how many
// full-screen ads were asked for, so a run or a test can see what the game asked.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public string Banner;
    public int FullScreenAds;

    void ShowBanner(string position)
    {
        Banner = position;
        Debug.Log("Ad: banner " + (position ?? "hidden"));
    }

    void ShowFullScreen(string kind)
    {
        FullScreenAds++;
        Debug.Log("Ad: " + kind);
    }

    public void HideBanner() { ShowBanner(null); }
    public void ShowBannerAtTop() { ShowBanner("top"); }
    public void ShowBannerAtTopLeft() { ShowBanner("top-left"); }
    public void ShowBannerAtBottomRight() { ShowBanner("bottom-right"); }
    public void ShowSmartBannerAtTop() { ShowBanner("smart top"); }
    public void ShowInterstitial() { ShowFullScreen("interstitial"); }
    public void FailAd_Heyzapp_Unity_Admob() { ShowFullScreen("fail ad"); }
    public void PauseAd_Unity_Heyzapp_Admob() { ShowFullScreen("pause ad"); }
}
