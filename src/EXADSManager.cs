/*
 * Static front over a single IADSAdapter that Init supplies; every call is forwarded to that
 * adapter. Until Init supplies an adapter, the show, hide, preload and position calls do nothing,
 * both checks return false, and both video calls return 0. The ID strings below are the adsID keys
 * callers pass in. RewardedVideoOver_ADS is the event name that AdsUtils listens on for the end of
 * a rewarded video.
 */
using UnityEngine;
/// <summary>
/// EXADS管理器
/// </summary>
public class EXADSManager
{
    static IADSAdapter m_ADSAdapter;

    /// <summary>
    /// A later call replaces the adapter; passing null turns every wrapper back into a no-op.
    /// </summary>
    public static void Init(IADSAdapter adapter)
    {
        m_ADSAdapter = adapter;
    }

    /// <summary>
    /// 显示横幅广告
    /// </summary>
    /// <param name="adsID"></param>
    public static void ShowBanner(string adsID)
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.ShowBanner(adsID);
        }
    }

    /// <summary>
    /// 美术定制广告
    /// </summary>
    /// <param name="adsID"></param>
    /// <param name="pos"></param>
    /// <param name="camera"></param>
    public static void ShowBanner(string adsID, Vector2 pos, Camera camera)
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.ShowBanner(adsID, pos, camera);
        }
    }

    /// <summary>
    /// 隐藏横幅
    /// </summary>
    /// <param name="adsID"></param>
    public static void HideBanner(string adsID)
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.HideBanner(adsID);
        }
    }

    /// <summary>
    /// 强制横幅刷新位置
    /// </summary>
    public static void ForceUpdatePosition(string adsID, int x, int y)
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.ForceUpdatePosition(adsID, x, y);
        }
    }

    /// <summary>
    /// 广告是否有权限
    /// </summary>
    /// <param name="adsID"></param>
    /// <returns></returns>
    public static bool AdsIsPermission(string adsID)
    {
        // With no adapter this short-circuits to false, so AdsUtils shows its no-permission
        // dialog.
        return m_ADSAdapter != null && m_ADSAdapter.AdsIsPermission(adsID);
    }

    /// <summary>
    /// 广告是否已经准备好
    /// </summary>
    /// <param name="adsID"></param>
    /// <returns></returns>
    public static bool AdsIsReady(string adsID)
    {
        return m_ADSAdapter != null && m_ADSAdapter.AdsIsReady(adsID);
    }

    /// <summary>
    /// 预加载插页式视频广告接口
    /// </summary>
    public static void PreLoadInterstitial()
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.PreLoadInterstitial();
        }
    }

    /// <summary>
    /// 预加载激励视频广告接口
    /// </summary>
    public static void PreLoadRewardedVideo()
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.PreLoadRewardedVideo();
        }
    }

    /// <summary>
    /// 播放插页式视频广告
    /// </summary>
    public static int ShowInterstitial()
    {
        if (m_ADSAdapter != null)
        {
            return m_ADSAdapter.ShowInterstitial();
        }
        // 0 here only means no adapter; other return values come from the adapter.
        return 0;
    }

    /// <summary>
    /// 播放激励视频
    /// </summary>
    /// <returns></returns>
    public static int ShowRewardedVideo()
    {
        if (m_ADSAdapter != null)
        {
            return m_ADSAdapter.ShowRewardedVideo();
        }
        return 0;
    }

    /// <summary>
    /// 激励视频播放完毕的事件
    /// </summary>
    public static readonly string RewardedVideoOver_ADS = "RewardedVideoOverADS";

    /// <summary>
    /// These IDs are plain static fields, so they can be reassigned; callers such as LevelScene
    /// read the current value at call time.
    /// </summary>
    public static string BannerAdsID = "banner";
    public static string RectAdsID = "rect";

    public static string InterstitialAdsID = "interstitial";
    public static string RewardedvideoAdsID = "rewardedvideo";
}
