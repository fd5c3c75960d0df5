/// <summary>
/// GameUI的UI逻辑类
/// </summary>
using SunX;
using UnityEngine;
using UnityEngine.UI;

public class GameUICtrl : SXUICtrlTemplate<GameUI>
{
    /// <summary>
    /// Bit set of the reasons the stage arrow box is hidden; the box shows only when no bit is set.
    /// </summary>
    private int m_VisbleTag;

    public GameUICtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        m_VisbleTag = 0;
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_UpdateStageBtn, onUpdateStageBtn, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_UpdateTipBtn, onUpdateTipBtn, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox, onVisbleStageBtnBox, this);
        SXEventManager.SP.AddEvent(EXEvent.EXUI_GameUI_AddChild, onAddChild, this);
        SXEventManager.SP.AddEvent(EXEvent.GameTouchBan, onGameTouchBan, this);
        // Publishes this view as the parent for drag visuals created by BagItem.StartDrag;
        // destoryed clears it again.
        EXHelpUtils.ItemDragLayer = m_view.transform as RectTransform;
        m_view.PreStageBtn.onClick.AddListener(onClickPreStage);
        m_view.NextStageBtn.onClick.AddListener(onClickNextStage);
        m_view.TipBtn.onClick.AddListener(onClickTipBtn);
        m_view.MenuBtn.onClick.AddListener(onClickMenuBtn);
        // Applies the tip button state once at creation; that handler reads no arguments.
        onUpdateTipBtn(null);
    }

    void onClickMenuBtn()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
    }

    void onClickTipBtn()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.TipPanel);
    }

    void onGameTouchBan(string tag, params object[] args)
    {
        bool isEnable = (bool)args[0];
        // Toggles only the enabled flag of the buttons, so they stay visible but stop responding.
        m_view.PreStageBtn.enabled = m_view.NextStageBtn.enabled = isEnable;
    }

    protected override void destoryed()
    {
        EXHelpUtils.ItemDragLayer = null;
        SXEventManager.SP.RemoveAllEvent(this);
    }

    void onClickNextStage()
    {
        // Hides the arrow box under the switch mask bit until a sender shows it again with the
        // same bit.
        onVisbleStageBtnBox(null, false, EXHelpUtils.StageVisbleBox_Switch_Mask);
        // The argument is the step: +1 for the next stage, -1 for the previous one.
        SXEventManager.SP.ExecuteEvent(EXEvent.ChangeStage, 1);
    }

    void onClickPreStage()
    {
        onVisbleStageBtnBox(null, false, EXHelpUtils.StageVisbleBox_Switch_Mask);
        SXEventManager.SP.ExecuteEvent(EXEvent.ChangeStage, -1);
    }

    void onUpdateStageBtn(string tag, params object[] args)
    {
        // 0 shows only Next, 1 shows both, 2 shows only Prev; any other value hides both.
        int state = (int)args[0];
        switch (state)
        {
            case 0:
                m_view.PreStageBtn.gameObject.SetActive(false);
                m_view.NextStageBtn.gameObject.SetActive(true);
                break;
            case 1:
                m_view.PreStageBtn.gameObject.SetActive(true);
                m_view.NextStageBtn.gameObject.SetActive(true);
                break;
            case 2:
                m_view.PreStageBtn.gameObject.SetActive(true);
                m_view.NextStageBtn.gameObject.SetActive(false);
                break;
            default:
                m_view.PreStageBtn.gameObject.SetActive(false);
                m_view.NextStageBtn.gameObject.SetActive(false);
                break;
        }
    }

    void onUpdateTipBtn(string tag, params object[] args)
    {
        // No saved data for the current level leaves the icon unchanged.
        UserLevelData data = SXSingleton<EXUserDataManager>.SP.GetLevelData(SXSingleton<LevelManager>.SP.CurLevelVo.ID);
        if (data == null)
        {
            return;
        }

        // Once the level is answered or tipped, the lit sprite is set; nothing here switches it
        // back.
        if (data.IsAnswer || data.IsTip)
        {
            m_view.TipBtn.GetComponent<Image>().sprite = m_view.TipLight;
        }
    }

    void onVisbleStageBtnBox(string tag, params object[] args)
    {
        // Example: hiding with bits 1 and 2 gives a tag of 3. Showing bit 1 leaves 2, so the box
        // stays hidden; showing bit 2 then gives 0 and the box appears.
        bool isVisble = (bool)args[0];
        int bitTag = (int)args[1];
        if (isVisble)
        {
            m_VisbleTag &= ~bitTag;
        }
        else
        {
            m_VisbleTag |= bitTag;
        }

        m_view.StageBtnBox.SetActive(m_VisbleTag == 0);
    }

    /// <summary>
    /// Reparents the sent view under GameUI without keeping its world position.
    /// </summary>
    void onAddChild(string tag, params object[] args)
    {
        (args[0] as SXUIBaseView).transform.SetParent(m_view.transform, false);
    }
}
