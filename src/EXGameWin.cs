/*
 * Runs the same ending sequence as a loss, but for a win. LevelWin is raised before the win panel
 * gets its optional sprite and is shown, and GameOver comes last.
 */
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;

//口令暗码成功 游戏结束

[ActionCategory("EscapeX")]
public class EXGameWin : FsmStateAction
{
    [ObjectType(typeof(Sprite))]
    public FsmObject sprite;

    public override void OnEnter()
    {
        SXSingleton<DragManager>.SP.ForceDestroy();

        // Disabling the Physics2DRaycaster stops pointer events from reaching 2D colliders in the
        // scene, while UI raycasting is left as it is.
        UnityEngine.EventSystems.Physics2DRaycaster raycaster = SXDirector.SP.MainCamera.GetComponent<UnityEngine.EventSystems.Physics2DRaycaster>();
        if (raycaster)
        {
            raycaster.enabled = false;
        }

        SXEventManager.SP.ExecuteEvent(EXEvent.GameTouchBan, false);
        SXEventManager.SP.ExecuteEvent(EXEvent.GameBagBan, false);
        SXEventManager.SP.ExecuteEvent(EXEvent.LevelWin);
        if (sprite.Value != null)
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.GameWinPanel, sprite.Value);
        }
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameWinPanel);
        SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);
        Finish();
    }
}
