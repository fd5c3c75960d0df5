/*
 * Checks the ads and analytics adapters through what they log. The constructor subscribes onLog to
 * Unity's log and Dispose removes it, so m_Log holds one test's messages. The ad test changes LANG
 * and the static EXADSManager ids. Its finally restores both and reinitialises EXADSManager with
 * AdsDebug for the tests that follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SunX;
using SXPluginSDK;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class AdsTests : IDisposable
{
    readonly List<string> m_Log = new List<string>();

    public AdsTests()
    {
        Application.logMessageReceived += onLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= onLog;
    }

    void onLog(string condition, string stackTrace, LogType type)
    {
        m_Log.Add(condition);
    }

    static GameUI OpenLevel(string id)
    {
        SXSingleton<EXUserDataManager>.SP.IsGuide = true;
        Host.OpenLevel(id);
        return UnityEngine.Object.FindObjectOfType<GameUI>();
    }

    [Fact]
    public void SdkAdapterRoutesAdsAndRewardsAFrameLater()
    {
        string lang = Environment.GetEnvironmentVariable("LANG");
        string[] ids = { EXADSManager.BannerAdsID, EXADSManager.RectAdsID, EXADSManager.InterstitialAdsID, EXADSManager.RewardedvideoAdsID };
        try
        {
            // LANG is set only around adapter.Init; the ids checked after it is restored show that
            // Init picked the -zh variants.
            Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
            var adapter = new SXAdsToEXAdsAdpater();
            adapter.Init("", 1f, true);
            Environment.SetEnvironmentVariable("LANG", lang);
            Assert.Equal(new[] { "banner-zh", "rect-zh", "interstitial-zh", "rewardedvideo-zh" },
                new[] { EXADSManager.BannerAdsID, EXADSManager.RectAdsID, EXADSManager.InterstitialAdsID, EXADSManager.RewardedvideoAdsID });
            EXADSManager.Init(adapter);
            Host.Frames();

            Host.FreshSave();
            GameUI ui = OpenLevel("s1");
            Assert.Contains("Ads show banner-zh", m_Log);
            Assert.Contains("Ads show interstitial-zh", m_Log);
            // Getting a tip plays the rewarded video, and the tip box opens only one frame later,
            // with IsTip saved.
            Host.Click(ui.TipBtn.gameObject);
            TipPanel tip = UnityEngine.Object.FindObjectOfType<TipPanel>();
            Host.Click(tip.getTipBtn.gameObject);
            Assert.Contains("Ads show rewardedvideo-zh", m_Log);
            Assert.False(tip.tipBox.activeSelf);
            Host.Frames();
            Assert.True(tip.tipBox.activeSelf);
            Assert.True(SXSingleton<EXUserDataManager>.SP.GetLevelData("s1").IsTip);

            // After Remove_ADS the banner calls log nothing and ShowInterstitial returns
            // SXAdsCode.Null, yet the answer button still plays the rewarded video and grants
            // IsAnswer.
            SXEventManager.SP.ExecuteEvent(SXAdsManager.Remove_ADS);
            m_Log.Clear();
            EXADSManager.ShowBanner(EXADSManager.BannerAdsID);
            EXADSManager.HideBanner(EXADSManager.BannerAdsID);
            Assert.Empty(m_Log);
            Assert.Equal((int)SXAdsCode.Null, EXADSManager.ShowInterstitial());
            Host.Click(tip.getAnswerBtn.gameObject);
            Host.Frames();
            Assert.Contains("Ads show rewardedvideo-zh", m_Log);
            Assert.True(SXSingleton<EXUserDataManager>.SP.GetLevelData("s1").IsAnswer);
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", lang);
            EXADSManager.BannerAdsID = ids[0];
            EXADSManager.RectAdsID = ids[1];
            EXADSManager.InterstitialAdsID = ids[2];
            EXADSManager.RewardedvideoAdsID = ids[3];
            EXADSManager.Init(new AdsDebug());
        }
    }

    [Fact]
    public void UnlockingALevelSendsAnAnalyticsEvent()
    {
        // The analytics adapter is set only for this test; unlocking s1 must log its event line,
        // and finally clears the adapter.
        EXAnalysis.Init(new EXAnalysisAdpater());
        try
        {
            Host.FreshSave();
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataType("s1");
            Assert.Contains("Analytics event 解锁关卡s1", m_Log);
        }
        finally
        {
            EXAnalysis.Init(null);
        }
    }

    [Fact]
    public void RateButtonOpensTheDefaultChannelUrl()
    {
        // Rate, reached through the menu's SetUpPanel, opens the default channel's rate address,
        // seen in the log.
        GameUI ui = OpenLevel("s1");
        Host.Click(ui.MenuBtn.gameObject);
        SetUpPanel setUp = UnityEngine.Object.FindObjectOfType<SetUpPanel>();
        Host.Click(setUp.RateBtn.gameObject);
        Assert.Contains("OpenURL https://example.com/rate", m_Log);
    }
}
