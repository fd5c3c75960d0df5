/*
 * Implements IADSAdapter with no ad network. Permission and readiness checks return true, banner
 * and preload calls do nothing, and both show calls return 4.
 */
using UnityEngine;
using SunX;

public class AdsDebug : IADSAdapter
{
    public bool AdsIsPermission(string adsID)
    {
        return true;
    }

    public bool AdsIsReady(string adsID)
    {
        return true;
    }

    public void ForceUpdatePosition(string adsID, int x, int y)
    {
    }

    public void HideBanner(string adsID)
    {
    }

    public void PreLoadInterstitial()
    {
    }

    public void PreLoadRewardedVideo()
    {
    }

    public void ShowBanner(string adsID)
    {
    }

    public void ShowBanner(string adsID, Vector2 pos, Camera camera)
    {
    }

    public int ShowInterstitial()
    {
        return 4;
    }

    public int ShowRewardedVideo()
    {
        // Fires the rewarded-video-over event with true at once, as if a video had finished.
        SXEventManager.SP.ExecuteEvent(EXADSManager.RewardedVideoOver_ADS, true);
        return 4;
    }
}
