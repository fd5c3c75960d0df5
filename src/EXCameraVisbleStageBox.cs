/*
 * Raises the stage box visibility event with two arguments, the Visble flag and
 * EXHelpUtils.StageVisbleBox_Camera_Mask (2), then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;

/// <summary>
/// 摄像机显示隐藏关卡UI
/// </summary>
[ActionCategory("EscapeX")]
public class EXCameraVisbleStageBox : FsmStateAction
{
    public FsmBool Visble;

    public override void OnEnter()
    {
        SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_VisbleStageBtnBox, Visble.Value, EXHelpUtils.StageVisbleBox_Camera_Mask);
        Finish();
    }
}
