/*
 * Abstract controller for a level split into horizontal stages numbered from 1 to the total. Init
 * reads the camera, the stage spacing and the PlayMaker global EXGlobalCurStage, then places the
 * camera and updates the stage arrows. Transform clamps a requested stage and hands the move to
 * the subclass's transformLogic. Subclasses call updateCamera and updateGUIStageBtn, which
 * broadcast UI events, when their move is done.
 */
using SunX;
using UnityEngine;
using HutongGames.PlayMaker;
/// <summary>
/// 舞台切换，抽象类
/// 如果没有这个脚本，系统会自动添加和一个简易的EXStageTransitionDefault
/// </summary>
[DisallowMultipleComponent]
public abstract class EXStageTransitionBase : MonoBehaviour
{
    protected Camera m_Camera;
    protected float m_Interval;

    /// <summary>
    /// setCurStage keeps this within 1..m_TotalStage and copies it into the PlayMaker global.
    /// </summary>
    int m_CurStage;

    int m_TotalStage;

    FsmInt m_PMCurStage;

    /// <summary>
    /// 舞台移动逻辑
    /// </summary>
    /// <returns></returns>
    protected abstract bool transformLogic();

    public void Init(int stage, int totalStage)
    {
        m_TotalStage = totalStage;

        m_Camera = SXDirector.SP.MainCamera;

        m_Interval = EXConfig.SP.EXStageTransitionInterval;

        m_PMCurStage = PlayMakerGlobals.Instance.Variables.FindFsmInt("EXGlobalCurStage");

        // Must come after the assignments above, because setCurStage clamps against m_TotalStage
        // and writes the global looked up just before.
        setCurStage(stage);

        init();
        updateCamera();
        updateGUIStageBtn();
    }

    /// <summary>
    /// 舞台移动切换
    /// </summary>
    /// <param name="stage"></param>
    public int Transform(int stage)
    {
        // A request for the current stage returns without moving or calling the subclass.
        if (m_CurStage == stage)
        {
            return m_CurStage;
        }
        setCurStage(stage);

        // When transformLogic returns false, the subclass updates the arrows itself later.
        if (transformLogic())
        {
            updateGUIStageBtn();
        }
        return m_CurStage;
    }

    /// <summary>
    /// 初始化方法
    /// </summary>
    protected virtual void init() { }

    /// <summary>
    /// 更新摄像机
    /// </summary>
    protected void updateCamera()
    {
        Vector3 v3 = m_Camera.transform.position;
        // Stage 1 sits at x = 0; with the default spacing of 8.55, stage 3 is at x = 17.1.
        v3.x = (m_CurStage - 1) * m_Interval;
        m_Camera.transform.position = v3;

        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox, true, EXHelpUtils.StageVisbleBox_Switch_Mask);
    }

    /// <summary>
    /// 更新界面箭头
    /// </summary>
    protected void updateGUIStageBtn()
    {
        // Flag is -1 for a single stage, 0 on the first stage, 2 on the last and 1 in between; for
        // example, stage 2 of 3 sends 1.
        int flag = -1;
        if (m_TotalStage > 1)
        {
            if (m_CurStage <= 1)
            {
                flag = 0;
            }
            else if (m_CurStage >= m_TotalStage)
            {
                flag = 2;
            }
            else
            {
                flag = 1;
            }
        }
        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateStageBtn, flag);
    }


    protected int CurStage
    {
        get { return m_CurStage; }
    }

    /// <summary>
    /// 修改当前舞台，设置越界
    /// </summary>
    /// <param name="stage"></param>
    void setCurStage(int stage)
    {
        if (m_CurStage == stage) return;
        // Out-of-range requests clamp: 0 of 3 becomes 1, and 5 of 3 becomes 3.
        if (stage < 1)
        {
            m_CurStage = 1;
        }
        else if (stage > m_TotalStage)
        {
            m_CurStage = m_TotalStage;
        }
        else
        {
            m_CurStage = stage;
        }
        if (m_PMCurStage != null)
        {
            m_PMCurStage.Value = m_CurStage;
        }
    }
}
