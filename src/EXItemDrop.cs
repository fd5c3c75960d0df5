/*
 * PlayMaker action that waits for a dragged bag item to be dropped on the target object. OnEnter
 * reuses or adds an EXItemDropComponent and subscribes to it. On a drop, the item's ID can be
 * written into an int variable of a named FSM on that object; then the item's delete flag is set
 * and Event is sent. OnExit unsubscribes, so drops count only while the state is active.
 */
using UnityEngine.EventSystems;
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sends an Event when a GameObject is dropped.
/// </summary>
[ActionCategory("EscapeX")]
public class EXItemDrop : FsmStateAction
{
    //目标
    [RequiredField]
    public FsmOwnerDefault gameObject;
    //FSM名称
    [UIHint(UIHint.FsmName)]
    public FsmString fsmName;
    //变量名称
    [UIHint(UIHint.FsmInt)]
    public FsmString variableName;
    //丢下物品后是否删除
    [UIHint(UIHint.FsmBool)]
    public FsmBool isDeleteItem = true;
    //事件
    public FsmEvent Event;

    private EXItemDropComponent m_ItemDropComponent;

    /// <summary>
    /// Caches the last target and FSM name, so the FSM lookup runs again only when either of them
    /// changes.
    /// </summary>
    private GameObject go;
    private GameObject goLastFrame;
    private string fsmNameLastFrame;
    private PlayMakerFSM fsm;

    public override void OnEnter()
    {
        go = Fsm.GetOwnerDefaultTarget(this.gameObject);
        if (go != null)
        {
            //绑定物体拖拽功能
            m_ItemDropComponent = go.GetComponent<EXItemDropComponent>();
            if (!m_ItemDropComponent)
            {
                m_ItemDropComponent = go.AddComponent<EXItemDropComponent>();
            }
            m_ItemDropComponent.RaycasetValid = true;
            m_ItemDropComponent.OnDropHandle += onPointerClick;
        }
        Finish();
    }

    public override void OnExit()
    {
        if (m_ItemDropComponent != null)
        {
            m_ItemDropComponent.RaycasetValid = false;
            m_ItemDropComponent.OnDropHandle -= onPointerClick;
            m_ItemDropComponent = null;
        }
    }

    /// <summary>
    /// 鼠标按下 放置物品
    /// </summary>
    /// <param name="eventData"></param>
    private void onPointerClick(DragDataInfo dragDataInfo)
    {
        //将一个放置的物品信息发送给指定变量
        EXItemDragDataObject itemDataObject = dragDataInfo.Data as EXItemDragDataObject;

        //指定了FSM变量
        if (!fsmName.IsNone)
        {
            // For example, the first drop on object A with FSM name X looks up the FSM and caches
            // it. Later drops with A and X reuse it, and changing the name to Y repeats the
            // lookup.
            if (go != goLastFrame || fsmName.Value != fsmNameLastFrame)
            {
                goLastFrame = go;
                fsmNameLastFrame = fsmName.Value;
                fsm = ActionHelpers.GetGameObjectFsm(go, fsmName.Value);
            }
            if (fsm == null)
            {
                LogWarning("Could not find FSM: " + fsmName.Value);
                return;
            }
            FsmInt fsmInt = fsm.FsmVariables.GetFsmInt(variableName.Value);
            if (fsmInt != null)
            {
                fsmInt.Value = itemDataObject.Vo.ID;
            }
            else
            {
                LogWarning("Could not find variable: " + variableName.Value);
            }
        }
        // This is set even when no FSM variable is named; isDeleteItem defaults to true.
        itemDataObject.IsDelete = isDeleteItem.Value;
        Fsm.Event(Event);
    }
}
