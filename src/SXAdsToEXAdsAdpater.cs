/*
 * Adapts the IADSAdapter interface onto SXAdsManager. Init builds the banner, rect, interstitial
 * and rewarded video units once and hands them to the manager. Until then every call is skipped:
 * boolean queries return false and show calls return SXAdsCode.Null. Show results from the manager
 * are returned as int codes.
 */
using System.Collections.Generic;
using SXPluginSDK;
using UnityEngine;

public class SXAdsToEXAdsAdpater : IADSAdapter
{
    /// <summary>
    /// Set only after SXAdsManager.Init, so a second Init call returns without rebuilding the units
    /// or renaming the IDs.
    /// </summary>
    private bool m_Init = false;
    
    public void Init(string adsConfig, float scaleFactor, bool isZhAds = false)
    {
        if (m_Init)
            return;
        var sxAdsList = createSXAdsUnit(isZhAds);
        SXAdsManager.SP.Init(sxAdsList, adsConfig, scaleFactor);
        m_Init = true;
    }

    public void ForceUpdatePosition(string adsID, int x, int y)
    {
        if (m_Init)
            SXAdsManager.SP.ForceUpdatePosition(adsID, x, y);
    }

    public void HideBanner(string adsID)
    {
        if (m_Init)
            SXAdsManager.SP.HideAds(adsID);
    }

    public void PreLoadInterstitial()
    {
    }

    public void PreLoadRewardedVideo()
    {
    }

    public void ShowBanner(string adsID)
    {
        if (m_Init)
            SXAdsManager.SP.ShowAds(adsID);
    }

    public void ShowBanner(string adsID, Vector2 pos, Camera camera)
    {
        if (m_Init)
            SXAdsManager.SP.ShowAds(adsID, pos, camera);
    }

    public bool AdsIsPermission(string adsID)
    {
        if (!m_Init)
            return false;
        return SXAdsManager.SP.AdsIsPermission(adsID);
    }

    public bool AdsIsReady(string adsID)
    {
        if (!m_Init)
            return false;
        return SXAdsManager.SP.AdsIsReady(adsID);
    }


    /// <summary>
    /// 展示插屏
    /// </summary>
    public int ShowInterstitial()
    {
        if (!m_Init)
            return (int)SXAdsCode.Null;
        return (int)SXAdsManager.SP.ShowAds(EXADSManager.InterstitialAdsID);
    }

    /// <summary>
    /// 展示激励视频广告
    /// </summary>
    public int ShowRewardedVideo()
    {
        if (!m_Init)
            return (int)SXAdsCode.Null;
        return (int)SXAdsManager.SP.ShowAds(EXADSManager.RewardedvideoAdsID);
    }

    private List<SXAdsUnit> createSXAdsUnit(bool isZhAds = false)
    {
        // Appends the suffix to the shared static IDs themselves, so an ID X becomes X-zh. Later
        // lookups such as ShowInterstitial then use the renamed IDs that the units were registered
        // under.
        if (isZhAds && EXHelpUtils.SystemLanguage == "zh-cn")
        {
            EXADSManager.BannerAdsID += "-zh";
            EXADSManager.RectAdsID += "-zh";
            EXADSManager.InterstitialAdsID += "-zh";
            EXADSManager.RewardedvideoAdsID += "-zh";
        }

        // Units are listed as banner, rect, interstitial and rewarded video; the rect unit is
        // built as a banner unit with its own ID.
        var list = new List<SXAdsUnit>(4);
        list.Add(createBanner());
        list.Add(createRect());
        list.Add(createInterstitial());
        list.Add(createRewardedvideo());
        return list;
    }

    private SXBannerUnit createBanner()
    {
        return new SXBannerUnit(EXADSManager.BannerAdsID);
    }

    private SXBannerUnit createRect()
    {
        return new SXBannerUnit(EXADSManager.RectAdsID);
    }
    
    private SXInterstitialUnit createInterstitial()
    {
        var inter = new SXInterstitialUnit(EXADSManager.InterstitialAdsID);
        inter.Init(false, 180);
        return inter;
    }

    private SXRewardedvideoUnit createRewardedvideo()
    {
        return new SXRewardedvideoUnit(EXADSManager.RewardedvideoAdsID);
    }

    
}
