// Stand-in for SXPluginSDK (the maker's ad and analytics SDK bridge): ad units that load and show nothing real.
using UnityEngine;
using SunX;

namespace SXPluginSDK
{
    public enum SXAdsCode
    {
        Null,
        NotReady,
        NoPermission,
        Failed,
        Success
    }

    public interface ISXADSListener
    {
        void onAdLoaded(string adsID);
        void onAdFailedToLoad(string adsID, string errorReason);
        void onAdStarted(string adsID);
        void onAdOpened(string adsID);
        void onAdClosed(string adsID);
        void onAdLeftApplication(string adsID);
        void onAdRewarded(string adsID, string type, float amount);
        void onAdCompleted(string adsID);
    }

    public class SXADSPlugin
    {
    }

    /// <summary>Analytics: an event is only logged.</summary>
    public class SXAnalysisPlugin
    {
        public void CustomEvent(string eventID, System.Collections.Generic.Dictionary<string, object> parameters)
        {
            Debug.Log("Analytics event " + eventID);
        }
    }

    public static class SXPluginSDKMgr
    {
        public static ISXADSListener ADSListener { get; set; }
        public static SXAnalysisPlugin SXAnalysisPlugin { get; } = new SXAnalysisPlugin();

        public static void Init()
        {
        }

        public static void InitADS(string adsConfig, float scaleFactor)
        {
        }

        public static void InitOtherSDK(string config)
        {
        }

        public static void InitAnalysis(string config)
        {
        }

        public static void ExiteGame()
        {
            Application.Quit();
        }
    }

    public static class SXPluginSDKUtils
    {
        public static Vector2Int GetCustomBannerPosition(Vector2 pos, Camera camera)
        {
            Vector3 screen = camera ? camera.WorldToScreenPoint(pos) : (Vector3)pos;
            return new Vector2Int(Mathf.RoundToInt(screen.x), Mathf.RoundToInt(screen.y));
        }
    }

    /// <summary>A loaded unit is ready; the plugin reports a load a frame later, through the listener.</summary>
    public abstract class SXAdsUnit
    {
        protected bool m_Loaded;

        protected SXAdsUnit(string adsID)
        {
            AdsID = adsID;
        }

        public string AdsID { get; private set; }

        public virtual bool IsRewardedVideoAds
        {
            get { return false; }
        }

        public void Create()
        {
        }

        public void Load()
        {
            Loom.QueueOnMainThread(p => SXPluginSDKMgr.ADSListener?.onAdLoaded(AdsID));
        }

        public bool AdsIsReady()
        {
            return m_Loaded;
        }

        public bool IsPermission()
        {
            return true;
        }

        public SXAdsCode ShowAds()
        {
            if (!m_Loaded)
            {
                return SXAdsCode.NotReady;
            }
            Debug.Log("Ads show " + AdsID);
            show();
            return SXAdsCode.Success;
        }

        protected virtual void show()
        {
        }

        public virtual void HideAds()
        {
        }

        public void ForceUpdatePosition(int x, int y)
        {
        }

        public void Destory()
        {
            m_Loaded = false;
        }

        public void onAdLoaded() { m_Loaded = true; }
        public void onAdFailedToLoad() { m_Loaded = false; }
        public void onAdStarted() { }
        public void onAdOpened() { }
        public virtual void onAdClosed() { }
        public void onAdLeftApplication() { }
        public virtual void onAdRewarded(string type) { }
        public void onAdCompleted() { }
    }

    public class SXBannerUnit : SXAdsUnit
    {
        public SXBannerUnit(string adsID) : base(adsID)
        {
        }

        public override void HideAds()
        {
            Debug.Log("Ads hide " + AdsID);
        }
    }

    /// <summary>Shown once, then loaded again when closed.</summary>
    public class SXInterstitialUnit : SXAdsUnit
    {
        public SXInterstitialUnit(string adsID) : base(adsID)
        {
        }

        public void Init(bool isVideo, int interval)
        {
        }

        protected override void show()
        {
            m_Loaded = false;
            SXPluginSDKMgr.ADSListener?.onAdClosed(AdsID);
        }

        public override void onAdClosed()
        {
            Load();
        }
    }

    /// <summary>Showing rewards, then closes; the reward is answered with RewardedVideoOverADS true.</summary>
    public class SXRewardedvideoUnit : SXInterstitialUnit
    {
        public SXRewardedvideoUnit(string adsID) : base(adsID)
        {
        }

        public override bool IsRewardedVideoAds
        {
            get { return true; }
        }

        protected override void show()
        {
            m_Loaded = false;
            SXPluginSDKMgr.ADSListener?.onAdRewarded(AdsID, "reward", 1);
            SXPluginSDKMgr.ADSListener?.onAdClosed(AdsID);
        }

        public override void onAdRewarded(string type)
        {
            // SXAdsManager.RewardedVideoOver_ADS, which lives in the game's own SXAdsManager.
            SXEventManager.SP.ExecuteEvent("RewardedVideoOverADS", true);
        }
    }
}
