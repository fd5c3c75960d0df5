/*
 * Turns off the FSM's RestartOnEnable on load, so re-enabling the object keeps its current state,
 * and finishes on entry.
 */
using HutongGames.PlayMaker;

[ActionCategory("EscapeX")]
public class EXInitState : FsmStateAction
{
    public override void Awake()
    {
        base.Awake();
        Fsm.RestartOnEnable = false;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Finish();
    }
}
