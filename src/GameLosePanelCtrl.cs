/// <summary>
/// GameLosePanel的UI逻辑类
/// </summary>
using SunX;
using System.Collections;
using UnityEngine;

public class GameLosePanelCtrl : SXUICtrlTemplate<GameLosePanel>
{
    public GameLosePanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    /// <summary>
    /// AddChild lets other views be parented under this panel; ShowRectADS re-places the rectangle
    /// ad.
    /// </summary>
    protected override void created()
    {
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_AddChild, onAddChild, this);
        SXEventManager.SP.AddEvent(EXEvent.ShowRectADS, onShowRectADS, this);
        m_view.HomeBtn.onClick.AddListener(onClickHome);
        m_view.ResetBtn.onClick.AddListener(onClickReset);
        m_view.TipBtn.onClick.AddListener(onClickTip);
    }

    protected override void showed()
    {
        base.showed();
        // TagImg is shown only when a Sprite arrives as user data. The data is cleared at the end,
        // so a later show without data hides it.
        m_view.TagImg.enabled = (m_userData != null);
        if (m_userData != null)
        {
            m_view.TagImg.sprite = m_userData as Sprite;
        }
        // Swaps the bottom banner for the rectangle ad positioned at AdsBox.
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.position, SXDirector.SP.MainCamera);
        SXAudioManager.SP.PlaySound(m_view.audioClip, false);
        m_userData = null;
    }

    protected override void destoryed()
    {
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
        // Drops every listener this controller registered in created.
        SXEventManager.SP.RemoveAllEvent(this);
        base.destoryed();
    }

    void onClickHome()
    {
        SXSingleton<LevelManager>.SP.BackLevelScene();
        // The level call runs first; the panel is destroyed at end of frame on the director's
        // coroutine runner.
        SXDirector.SP.StartCoroutine(delayClose());
    }

    void onClickReset()
    {
        SXSingleton<LevelManager>.SP.ResetLevel();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    void onClickTip()
    {
        // The rectangle ad is hidden while the tip panel is open; a ShowRectADS event places it
        // back at AdsBox.
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.TipPanel);
    }

    void onShowRectADS(string tag, params object[] args)
    {
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.position, SXDirector.SP.MainCamera);
    }

    /// <summary>
    /// Reparents the sent view under this panel without keeping its world position.
    /// </summary>
    void onAddChild(string tag, params object[] args)
    {
        (args[0] as SXUIBaseView).transform.SetParent(m_view.transform, false);
    }

    IEnumerator delayClose()
    {
        yield return new WaitForEndOfFrame();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestory, EXUIConfig.GameLosePanel);
    }

}
