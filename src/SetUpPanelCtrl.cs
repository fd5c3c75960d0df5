/*
 * Settings popup. Showing it loads the sound flag and volume from user data into the toggle and
 * slider. Slider changes map 0 to 1 onto an integer 0 to 100, apply it to music volume and user
 * data at once, and mark the data dirty. Saving is deferred to hide or destroy, which run the
 * SaveUserData handler only when dirty. The other buttons reset the level, load the Welcome scene,
 * open the guide, or swap this panel for the tip panel.
 */
using DG.Tweening;
using SunX;
using UnityEngine;

/// <summary>
/// SetUpPanel的UI逻辑类
/// </summary>
public class SetUpPanelCtrl : SXUICtrlTemplate<SetUpPanel>
{
    private bool m_soundDirty = false;
    private int m_volume = 0;

    public SetUpPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();
        m_view.SoundSlider.onValueChanged.AddListener(onSoundValueChanged);
        m_view.ReplayBtn.onClick.AddListener(onClickReplay);
        m_view.HomeBtn.onClick.AddListener(onClickHome);
        m_view.HelpBtn.onClick.AddListener(onClickHelp);
        m_view.AnswerBtn.onClick.AddListener(onClickAnswer);
        m_view.RateBtn.onClick.AddListener(onClickRate);
    }

    protected override void showed()
    {
        base.showed();
        m_view.SoundToggle.isDisable = SXSingleton<EXUserDataManager>.SP.IsSound;
        // The stored volume of 0 to 100 is scaled to the slider's 0 to 1 range.
        m_view.SoundSlider.value = SXSingleton<EXUserDataManager>.SP.SoundVolume / 100.0f;
        // Cleared after the slider is assigned, so a change event raised by that assignment does
        // not count as an edit.
        m_soundDirty = false;

        m_view.Box.localScale = Vector3.zero;
        m_view.Box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    protected override void hided()
    {
        base.hided();
        if (m_soundDirty) updateUserData();
    }

    protected override void destoryed()
    {
        base.destoryed();
        if (m_soundDirty) updateUserData();
    }

    void onClickRate()
    {

    }

    void onClickAnswer()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.TipPanel);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, m_uivo.UIID);
    }

    void onClickHelp()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GuidePanel);
    }

    void onClickHome()
    {
        SXDirector.SP.LoadScene("Welcome");
    }

    void onClickReplay()
    {
        SXSingleton<LevelManager>.SP.ResetLevel();
    }

    void onSoundValueChanged(float value)
    {
        m_soundDirty = true;
        // Truncates toward zero: 0.257 becomes 25.
        m_volume = (int)(value * 100);

        SXAudioManager.SP.MusicVolume = m_volume;

        m_view.SoundToggle.isDisable = m_volume <= 0;

        SXSingleton<EXUserDataManager>.SP.SoundVolume = m_volume;
        SXSingleton<EXUserDataManager>.SP.IsSound = m_volume <= 0;
    }

    void updateUserData()
    {
        SXSingleton<SXExecuteMgr>.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }
}
