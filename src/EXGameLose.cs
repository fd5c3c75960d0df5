/*
 * Ends the level as a loss. It drops any drag, turns off the main camera's 2D raycaster and raises
 * the touch and bag ban events with false. It then passes an optional sprite to the lose panel,
 * shows the panel and raises GameOver.
 */
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;

//口令暗码失败

[ActionCategory("EscapeX")]
public class EXGameLose : FsmStateAction
{
    [ObjectType(typeof(Sprite))]
    public FsmObject sprite;

    public override void OnEnter()
    {
        SXSingleton<DragManager>.SP.ForceDestroy();

        UnityEngine.EventSystems.Physics2DRaycaster raycaster = SXDirector.SP.MainCamera.GetComponent<UnityEngine.EventSystems.Physics2DRaycaster>();
        if (raycaster)
        {
            raycaster.enabled = false;
        }

        SXEventManager.SP.ExecuteEvent(EXEvent.GameTouchBan, false);
        SXEventManager.SP.ExecuteEvent(EXEvent.GameBagBan, false);

        if (sprite.Value != null)
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.GameLosePanel, sprite.Value);
        }
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameLosePanel);
        SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);
        Finish();
    }
}
