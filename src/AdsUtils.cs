/*
 * Shows a rewarded video through EXADSManager after checking ad permission and readiness. If
 * either check fails, it shows a close-only dialog with a localized message and stops. On success
 * it stores the caller's handler and subscribes to the rewarded-video-over event. When that event
 * fires, it unsubscribes and calls the handler once with the event tag and the first argument.
 */
using SunX;
using SunX.UI;
using UnityEngine;
using UnityEngine.UI;

public class AdsUtils : SXSingleton<AdsUtils>
{
    bool m_IsInit;
    string m_NoPermission;
    string m_NoReady;
    string m_CloseBtn;

    SXEventHandler m_Handler;

    /// <summary>
    /// 播放激励视频
    /// </summary>
    /// <param name="handler"></param>
    public void ShowRewardedVideo(SXEventHandler handler)
    {
        // Fills the dialog texts on the first call, so they exist before either failure dialog can
        // use them.
        Init();

        if(!EXADSManager.AdsIsPermission(EXADSManager.RewardedvideoAdsID))
        {
            SXDialogManager.SP.ShowDialogClose(string.Empty, m_NoPermission, m_CloseBtn);
            return;
        }

        if(!EXADSManager.AdsIsReady(EXADSManager.RewardedvideoAdsID))
        {
            SXDialogManager.SP.ShowDialogClose(string.Empty, m_NoReady, m_CloseBtn);
            return;
        }

        // Only one handler is held; a second call before the event fires replaces the first.
        m_Handler = handler;

        SXEventManager.SP.AddEvent(EXADSManager.RewardedVideoOver_ADS, onRewardedVideoOverADS, this);

        EXADSManager.ShowRewardedVideo();
    }
    void onRewardedVideoOverADS(string tag, params object[] args)
    {
        SXEventManager.SP.RemoveEvent(EXADSManager.RewardedVideoOver_ADS, this);
        if (m_Handler != null)
        {
            m_Handler(tag, args[0]);
            m_Handler = null;
        }
    }
    void Init()
    {
        // The language test runs once, so the texts keep the language seen on the first call.
        if (m_IsInit) return;
        m_IsInit = true;
        if (EXHelpUtils.SystemLanguage == "zh-cn")
        {
            m_NoPermission = "没有权限，无法获得广告!";
            m_NoReady = "视频广告未填充!";
            m_CloseBtn = "关闭";
        }
        else
        {
            m_NoPermission = "No Permission!";
            m_NoReady = "No RewardedVideo!";
            m_CloseBtn = "close";
        }
    }
}
