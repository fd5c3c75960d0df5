/*
 * PlayMaker action that watches FSM events by name while its state is active. When the listened
 * name arrives, it forces another PlayMakerFSM into the named state.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// 动画事件切换状态，专门用来切换我们正在使用的状态机
/// </summary>
[ActionCategory("EscapeXAnimator")]
public class EXAnimatorEventToState : FsmStateAction
{
    [RequiredField]
    public PlayMakerFSM FsmComponent;
    [RequiredField]
    public FsmString StateName;

    /// <summary>
    /// 监听事件
    /// </summary>
    [RequiredField]
    public FsmString listenerEvent;

    /// <summary>
    /// 吃掉事件，防止广播
    /// </summary>
    public bool eatEvents;

    /// <summary>
    /// On a match, the returned eatEvents tells PlayMaker whether to consume the event, even when
    /// FsmComponent is missing. Non-matching events return false and pass on.
    /// </summary>
    public override bool Event(FsmEvent fsmEvent)
    {
        if (listenerEvent != null && listenerEvent.Value == fsmEvent.Name)
        {
            if (FsmComponent != null)
            {
                FsmComponent.Fsm.SetState(StateName.Value);
            }
            return eatEvents;
        }
        return false;
    }
}
