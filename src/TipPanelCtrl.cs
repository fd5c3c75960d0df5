/*
 * Controller for the tip view. Each showing reads the current level's saved tip and answer flags,
 * sets the buttons to match and pops the box in with a scale tween. Getting a tip or an answer
 * plays a rewarded video; when the callback reports success, the controller saves the flag and
 * refreshes the buttons. The get-answer button only becomes interactable once the tip is unlocked.
 */
using DG.Tweening;
using SunX;
using UnityEngine;
using UnityEngine.UI;

public class TipPanelCtrl : SXUICtrlTemplate<TipPanel>
{
    public TipPanelCtrl(SXUIVo vo) : base(vo)
    {

    }

    protected override void created()
    {
        base.created();
        m_view.getTipBtn.onClick.AddListener(onClickGetTip);
        m_view.getAnswerBtn.onClick.AddListener(onClickGetAnswer);
        m_view.showAnswerBtn.onClick.AddListener(onShowAnswer);
    }

    protected override void showed()
    {
        base.showed();
        var levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
        var levelData = SXSingleton<EXUserDataManager>.SP.GetLevelData(levelVo.ID);
        updateTip(levelData.IsTip, levelVo.AnswerID);
        updateAnswer(levelData.IsAnswer);

        // Starting at zero scale lets the OutBack ease grow the box to full size over 0.3 seconds
        // with a slight overshoot.
        m_view.box.localScale = Vector3.zero;
        m_view.box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    private void onShowAnswer()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.AnswerPanel);
        // Shows the answer panel first, then hides this view by its own UI ID.
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, m_uivo.UIID);
    }

    private void onClickGetAnswer()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onAnswerHandle);
    }

    private void onAnswerHandle(string tag, object[] args)
    {
        // args[0] is read as the video's success flag; a false flag leaves the saved data and the
        // buttons unchanged.
        if ((bool)args[0])
        {
            var levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataAnswer(levelVo.ID);
            updateAnswer(true);
            onShowAnswer();
        }
    }

    private void onClickGetTip()
    {
        SXSingleton<AdsUtils>.SP.ShowRewardedVideo(onTipHandle);
    }

    private void onTipHandle(string tag, object[] args)
    {
        if ((bool)args[0])
        {
            var levelVo = SXSingleton<LevelManager>.SP.CurLevelVo;
            SXSingleton<EXUserDataManager>.SP.ChangeLevelDataTip(levelVo.ID);
            updateTip(true, levelVo.AnswerID);
        }
    }

    private void updateTip(bool isTip, int answerID)
    {
        if (isTip)
        {
            TipVo tipVo = SXSingleton<TipVoCfgMgr>.SP.GetConfig(answerID);
            m_view.tipTxt.text = tipVo.GetLang(EXHelpUtils.SystemLanguage);
        }
        m_view.tipBox.SetActive(isTip);
        m_view.getTipBtn.gameObject.SetActive(!isTip);
        banAnswerBtn(isTip);
    }

    private void updateAnswer(bool isAnswer)
    {
        m_view.getAnswerBtn.gameObject.SetActive(!isAnswer);
        m_view.showAnswerBtn.gameObject.SetActive(isAnswer);
    }

    /// <summary>
    /// Greys every SXImageGray under the get-answer button while it is disabled, so the answer
    /// stays locked until a tip is taken.
    /// </summary>
    private void banAnswerBtn(bool isTip)
    {
        m_view.getAnswerBtn.interactable = isTip;
        var imgGrays = m_view.getAnswerBtn.GetComponentsInChildren<SXImageGray>();
        for (int i = imgGrays.Length - 1; i >= 0; --i)
        {
            imgGrays[i].IsGray = !isTip;
        }
    }

}
