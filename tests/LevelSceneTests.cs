using HutongGames.PlayMaker;
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class LevelSceneTests
{
    [Fact]
    public void StagesMoveTheCameraAndArrowsAndGameOverLeavesOnlyTheCamera()
    {
        Host.FreshSave();
        var global = new FsmInt { Name = "EXGlobalCurStage" };
        PlayMakerGlobals.Instance.Variables.IntVariables.Add(global);
        try
        {
            Host.OpenLevel("s1", 3);
            GuidePanel guide = Host.UI<GuidePanel>();
            Assert.True(guide.gameObject.activeSelf);
            Host.Click(guide.GetComponentInChildren<Button>().gameObject);
            Assert.Equal(1f, Time.timeScale);

            Host.OpenLevel("s1", 3, null,
                new FsmState("Set1") { Actions = { new EXSetStage { Stage = 1 } } },
                new FsmState("SetFar") { Actions = { new EXSetStage { Stage = 9 } } },
                new FsmState("Hide") { Actions = { new EXCameraVisbleStageBox { Visble = false } } },
                new FsmState("Show") { Actions = { new EXCameraVisbleStageBox { Visble = true } } });
            Assert.False(guide.gameObject.activeSelf);
            GameUI ui = Host.UI<GameUI>();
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

            Host.LevelFsm.SetState("Set1");
            Assert.Equal(0f, cam.position.x);
            Assert.True(!ui.PreStageBtn.gameObject.activeSelf && ui.NextStageBtn.gameObject.activeSelf);
            Assert.Equal(1, global.Value);

            Host.LevelFsm.SetState("Hide");
            Host.LevelFsm.SetState("SetFar");
            Assert.Equal(17.1f, cam.position.x, 3);
            Assert.False(ui.StageBtnBox.activeSelf);
            Host.LevelFsm.SetState("Show");
            Assert.True(ui.StageBtnBox.activeSelf);

            SXEventManager.SP.ExecuteEvent(EXEvent.GameOver);
            Assert.True(Host.LevelFsm);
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
