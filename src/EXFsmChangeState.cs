/*
 * On entry, forces another PlayMakerFSM into the named state, does nothing if no component is set,
 * and finishes at once.
 */
using HutongGames.PlayMaker;

/// <summary>
/// 切换FSM状态
/// </summary>
[ActionCategory("EscapeX")]
public class EXFsmChangeState : FsmStateAction
{
    [RequiredField]
    public PlayMakerFSM FsmComponent;

    [RequiredField]
    public FsmString StateName;

    public override void OnEnter()
    {
        if (FsmComponent != null)
        {
            FsmComponent.Fsm.SetState(StateName.Value);
        }
        Finish();
    }

}
