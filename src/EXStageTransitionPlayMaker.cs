/*
 * Stage transition that hands the move to a PlayMakerFSM on the same GameObject by entering its
 * StartStageTransform state. The camera and arrows change only when TransformMiddle is called.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// 舞台切换，基于PlayMaker
/// </summary>
public class EXStageTransitionPlayMaker : EXStageTransitionBase
{
    PlayMakerFSM m_PlayMakerFSM;

    protected override void init()
    {
        m_PlayMakerFSM = GetComponent<PlayMakerFSM>();
    }

    /// <summary>
    /// 舞台移动逻辑
    /// </summary>
    protected override bool transformLogic()
    {
        //控制playmaker动作
        m_PlayMakerFSM.SetState("StartStageTransform");

        return false;//外部做播放逻辑后，自行处理界面提示
    }

    /// <summary>
    /// Moves the camera and arrows to the stage that Transform already set.
    /// </summary>
    public void TransformMiddle()
    {
        updateCamera();
        updateGUIStageBtn();
    }

    public void TransformEnd() { }
}
