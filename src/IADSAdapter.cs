/*
 * Contract for an ad backend: banners shown, hidden or moved by ad ID, readiness and permission
 * checks, and preloading and showing of interstitial and rewarded-video ads.
 */
using UnityEngine;

/// <summary>
/// EXADSManager的广告适配接口
/// </summary>
public interface IADSAdapter
{
    void ShowBanner(string adsID);
    void ShowBanner(string adsID, Vector2 pos, Camera camera);
    void HideBanner(string adsID);
    void ForceUpdatePosition(string adsID, int x, int y);
    bool AdsIsPermission(string adsID);
    bool AdsIsReady(string adsID);
    void PreLoadInterstitial();
    void PreLoadRewardedVideo();
    int ShowInterstitial();
    int ShowRewardedVideo();
}
