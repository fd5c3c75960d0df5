/*
 * Win screen. Showing it sets an optional Sprite tag from user data, swaps the bottom banner for
 * the rectangle ad at AdsBox and plays a sound. Each button first tells LevelManager to go home,
 * advance or restart, then destroys the panel at end of frame through a coroutine on the director.
 */
using SunX;
using System.Collections;
using UnityEngine;

/// <summary>
/// GameWinPanel的UI逻辑类
/// </summary>
public class GameWinPanelCtrl : SXUICtrlTemplate<GameWinPanel>
{
    public GameWinPanelCtrl(SXUIVo vo) : base(vo)
    {

    }

    protected override void created()
    {
        m_view.HomeBtn.onClick.AddListener(onClickHome);
        m_view.NextBtn.onClick.AddListener(onClickNext);
        m_view.ResetBtn.onClick.AddListener(onClickReset);
    }

    protected override void showed()
    {
        base.showed();
        // TagImg is visible only when user data is supplied; the data is cleared after use.
        m_view.TagImg.enabled = (m_userData != null);
        if (m_userData != null)
        {
            m_view.TagImg.sprite = m_userData as Sprite;
        }
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, m_view.AdsBox.position, SXDirector.SP.MainCamera);
        SXAudioManager.SP.PlaySound(m_view.audioClip, false);
        m_userData = null;
    }

    protected override void destoryed()
    {
        base.destoryed();
        // Removes the rectangle ad that showed placed.
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
    }

    void onClickHome()
    {
        SXSingleton<LevelManager>.SP.BackLevelScene();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    void onClickNext()
    {
        SXSingleton<LevelManager>.SP.NextLevel();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    void onClickReset()
    {
        SXSingleton<LevelManager>.SP.ResetLevel();
        SXDirector.SP.StartCoroutine(delayClose());
    }

    IEnumerator delayClose()
    {
        // The destroy runs at end of frame, after the click handler has returned.
        yield return new WaitForEndOfFrame();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestory, EXUIConfig.GameWinPanel);
    }

}
