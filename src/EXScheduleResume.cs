/*
 * Resumes the timer registered under ID in the target's EXScheduleCom. A missing target, component
 * or ID does nothing, and the action finishes on every path.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// 回复定时任务
/// </summary>
[ActionCategory("EscapeXSchedule")]
public class EXScheduleResume : FsmStateAction
{
    //目标
    [RequiredField]
    public FsmOwnerDefault gameObject;
    //ID
    public FsmInt ID;

    public override void OnEnter()
    {
        GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
        if (go == null)
        {
            Finish();
            return;
        }
        EXScheduleCom scheduleCom = go.GetComponent<EXScheduleCom>();
        if (scheduleCom == null)
        {
            Finish();
            return;
        }
        scheduleCom.Resume(ID.Value);
        Finish();
    }
}
