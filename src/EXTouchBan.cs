/*
 * Blocks or restores input. Globally this goes through the input module's Ban flag; for the camera
 * only, it toggles the 2D raycaster and raises the touch and bag ban events.
 */
using HutongGames.PlayMaker;
using SunX;
using UnityEngine.EventSystems;

/// <summary>
/// 点击屏蔽
/// </summary>
[ActionCategory("EscapeX")]
public class EXTouchBan : FsmStateAction
{
    //是否全局屏蔽 true -> 全体 false -> 镜头画面
    public FsmBool IsGlobal;
    //开关
    public FsmBool Ban;
    //开关背包
    public FsmBool BanBag;

    public override void OnEnter()
    {
        if (IsGlobal.Value)
        {
            SXDirector.SP.SXInputModule.Ban = Ban.Value;
        }
        else
        {
            //画面不能点击
            Physics2DRaycaster physics2dRaycaster = SXDirector.SP.MainCamera.GetComponent<Physics2DRaycaster>();
            if (physics2dRaycaster)
            {
                physics2dRaycaster.enabled = !Ban.Value;
            }
            //UI不能点击
            SXEventManager.SP.ExecuteEvent(EXEvent.GameTouchBan, !Ban.Value);

            SXEventManager.SP.ExecuteEvent(EXEvent.GameBagBan, BanBag.Value);
        }
        Finish();
    }
}
