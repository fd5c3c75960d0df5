/*
 * Requests a stage change by raising ChangeStage with the SaveUserData tag (0) followed by the
 * Stage number.
 */
using HutongGames.PlayMaker;
using SunX;

/// <summary>
/// 切换场景，Stage
/// </summary>
[ActionCategory("EscapeX")]
public class EXSetStage : FsmStateAction
{
    public FsmInt Stage;

    public override void OnEnter()
    {
        SXEventManager.SP.ExecuteEvent(EXEvent.ChangeStage, EXExecuteTag.SaveUserData, Stage.Value);
        Finish();
    }
}
