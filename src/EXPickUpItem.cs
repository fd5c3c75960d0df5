/*
 * Picks up an item by raising PickUpItem with ItemID. It does so at once when IsExecute is true,
 * or else on each click on the owner while the state is active. In click mode the owner's
 * SXEventTriggerListener is reused or added, and OnExit unsubscribes and disables raycasting.
 */
using UnityEngine.EventSystems;
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;

//FSM拾取道具

[ActionCategory("EscapeX")]
public class EXPickUpItem : FsmStateAction
{
    //物品ID
    public FsmInt ItemID;
    //立刻执行
    public FsmBool IsExecute;
    //FSM事件
    public FsmEvent PickUpEvent;

    private SXEventTriggerListener m_EventListener;

    public override void OnEnter()
    {
        if (IsExecute.Value)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.PickUpItem, ItemID.Value);
        }
        else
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
            m_EventListener.RaycasetValid = true;
            m_EventListener.OnClick += onPointerClick;
        }
        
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
    /// 鼠标按下 执行pick up item
    /// </summary>
    /// <param name="eventData"></param>
    private void onPointerClick(GameObject go, PointerEventData eventData)
    {
        // Each click raises PickUpItem and then sends PickUpEvent to this FSM; the immediate path
        // sends no FSM event.
        SXEventManager.SP.ExecuteEvent(EXEvent.PickUpItem, ItemID.Value);
        Fsm.Event(PickUpEvent);
    }
}
