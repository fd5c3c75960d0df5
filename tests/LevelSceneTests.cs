using HutongGames.PlayMaker;
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class LevelSceneTests
{
    /// <summary>The FSM of the level scene built last.</summary>
    internal static PlayMakerFSM Fsm;

    /// <summary>Starts a level through CreateLevel; its scene holds the camera and a root with LevelScene and an FSM idle until set.</summary>
    internal static void Play(string id, int stages, params FsmState[] states)
    {
        Host.Build = name =>
        {
            if (!name.StartsWith("Level"))
            {
                return;
            }
            Host.MainCamera();
            var root = new GameObject("Level");
            Host.Set(root.AddComponent<LevelScene>(), "m_TotalStage", stages);
            Fsm = root.AddComponent<PlayMakerFSM>();
            Fsm.Fsm.States.Add(new FsmState("Idle"));
            Fsm.Fsm.States.AddRange(states);
            Fsm.Fsm.StartState = "Idle";
        };
        SXSingleton<LevelManager>.SP.CreateLevel(id);
        Host.Frames();
    }

    static GameUI UI
    {
        get { return GameObject.Find("UIRoot").GetComponentInChildren<GameUI>(); }
    }

    [Fact]
    public void StagesMoveTheCameraAndArrowsAndGameOverLeavesOnlyTheCamera()
    {
        Host.FreshSave();
        var global = new FsmInt { Name = "EXGlobalCurStage" };
        PlayMakerGlobals.Instance.Variables.IntVariables.Add(global);
        try
        {
            Play("s1", 3);
            GuidePanel guide = GameObject.Find("UIRoot").GetComponentInChildren<GuidePanel>();
            Assert.True(guide.gameObject.activeSelf);
            Host.Click(guide.GetComponentInChildren<Button>().gameObject);
            Assert.Equal(1f, Time.timeScale);

            Play("s1", 3,
                new FsmState("Set1") { Actions = { new EXSetStage { Stage = 1 } } },
                new FsmState("SetFar") { Actions = { new EXSetStage { Stage = 9 } } },
                new FsmState("Hide") { Actions = { new EXCameraVisbleStageBox { Visble = false } } },
                new FsmState("Show") { Actions = { new EXCameraVisbleStageBox { Visble = true } } });
            Assert.False(guide.gameObject.activeSelf);
            GameUI ui = UI;
            Assert.Equal("1", ui.GetComponentInChildren<Text>().text);
            Transform cam = Camera.main.transform;
            Assert.Equal(0f, cam.position.x);

            Host.Click(ui.NextStageBtn.gameObject);
            Assert.Equal(8.55f, cam.position.x, 3);
            Assert.True(ui.PreStageBtn.gameObject.activeSelf && ui.NextStageBtn.gameObject.activeSelf);
            Host.Click(ui.NextStageBtn.gameObject);
            Host.Click(ui.NextStageBtn.gameObject);
            Assert.Equal(17.1f, cam.position.x, 3);
            Assert.True(ui.PreStageBtn.gameObject.activeSelf && !ui.NextStageBtn.gameObject.activeSelf);
            Assert.Equal(3, global.Value);
            Host.Click(ui.PreStageBtn.gameObject);
            Assert.Equal(8.55f, cam.position.x, 3);

            Fsm.SetState("Set1");
            Assert.Equal(0f, cam.position.x);
            Assert.True(!ui.PreStageBtn.gameObject.activeSelf && ui.NextStageBtn.gameObject.activeSelf);
            Assert.Equal(1, global.Value);

            Fsm.SetState("Hide");
            Fsm.SetState("SetFar");
            Assert.Equal(17.1f, cam.position.x, 3);
            Assert.False(ui.StageBtnBox.activeSelf);
            Fsm.SetState("Show");
            Assert.True(ui.StageBtnBox.activeSelf);

            SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);
            Assert.True(Fsm);
            Host.Frames();
            Assert.Equal(new[] { cam.gameObject }, SceneManager.GetActiveScene().GetRootGameObjects());
            Host.Frames();
            Assert.False(ui);
        }
        finally
        {
            PlayMakerGlobals.Instance.Variables.IntVariables.Remove(global);
        }
    }
}
