/*
 * Raises DeleteItem with the item ID and then the deleteAll flag, in that argument order, and
 * finishes.
 */
using HutongGames.PlayMaker;
using SunX;

//FSM背包删除指定物品

[ActionCategory("EscapeX")]
public class EXDeleteBagItem : FsmStateAction
{
    [RequiredField]
    public FsmInt itemID;

    public FsmBool deleteAll;

    public override void OnEnter()
    {
        SXEventManager.SP.ExecuteEvent(EXEvent.DeleteItem, itemID.Value, deleteAll.Value);
        Finish();
    }
}
