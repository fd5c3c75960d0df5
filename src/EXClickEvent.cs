/*
 * PlayMaker action that sends a chosen FSM event each time the owner object is clicked while its
 * state is active. OnEnter reuses or adds an SXEventTriggerListener and subscribes to it. OnExit
 * unsubscribes and turns raycasting off, so clicks count only during the state.
 */
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 点击执行事件
/// </summary>
[ActionCategory("EscapeX")]
public class EXClickEvent : FsmStateAction
{
    //目标
    public FsmEventTarget EventTarget;
    //事件
    public FsmEvent Event;

    private SXEventTriggerListener m_EventListener;

    public override void OnEnter()
    {
        //绑定鼠标事件
        if (m_EventListener == null)
        {
            m_EventListener = Fsm.GameObject.GetComponent<SXEventTriggerListener>();
            if (!m_EventListener)
            {
                m_EventListener = Fsm.GameObject.AddComponent<SXEventTriggerListener>();
            }
        }
        // Finish is called right away, but the click subscription stays in place until OnExit.
        m_EventListener.RaycasetValid = true;
        m_EventListener.OnClick += onPointerClick;
        Finish();
    }

    public override void OnExit()
    {
        if (m_EventListener != null)
        {
            m_EventListener.RaycasetValid = false;
            m_EventListener.OnClick -= onPointerClick;
        }
    }

    /// <summary>
    /// 鼠标点击 发送事件
    /// </summary>
    /// <param name="eventData"></param>
    private void onPointerClick(GameObject go, PointerEventData eventData)
    {
        Fsm.Event(EventTarget, Event);
    }
}
