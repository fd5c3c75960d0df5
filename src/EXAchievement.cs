/*
 * PlayMaker action that raises two achievement events carrying the configured ID when its state is
 * entered, then finishes at once so the state does not wait.
 */
using UnityEngine;
using HutongGames.PlayMaker;

#pragma warning disable 1591

[ActionCategory("EscapeX")]
public class EXAchievement : FsmStateAction
{
    public FsmInt AchievementID;

    public override void OnEnter()
    {
        SunX.SXEventManager.SP.ExecuteEvent(EXEvent.Achievement, AchievementID.Value);
        SunX.SXEventManager.SP.ExecuteEvent("QLAchievement", AchievementID.Value);
        Finish();
    }
}
