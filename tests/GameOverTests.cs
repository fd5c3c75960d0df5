/*
 * Tests the win and lose panels and touch bans. Each case opens a level with extra FSM states and
 * forces Host.LevelFsm into one. It then checks the panel, the Levels map in the save file and the
 * scene that loads next. FreshPlayer resets the save and sets IsGuide before a case. ClickAndLoad
 * steps one frame after a click so the asserted scene is already active.
 */
using System.IO;
using HutongGames.PlayMaker;
using LitJson;
using SunX;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class GameOverTests
{
    /// <summary>
    /// A null title leaves the win panel's TagImg disabled, as the s30 case shows.
    /// </summary>
    static FsmState Win(Sprite title = null)
    {
        return new FsmState("Win") { Actions = { new EXGameWin { sprite = title } } };
    }

    static JsonData Levels
    {
        get { return JsonMapper.ToObject(File.ReadAllText(Host.SavePath))["Levels"]; }
    }

    static void ClickAndLoad(Component button)
    {
        Host.Click(button.gameObject);
        Host.Frames();
    }

    static void FreshPlayer()
    {
        Host.FreshSave();
        SXSingleton<EXUserDataManager>.SP.IsGuide = true;
    }

    [Fact]
    public void WinClearsTheLevelUnlocksTheNextAndNextOpensIt()
    {
        FreshPlayer();
        Sprite title = Resources.Load<Sprite>("picture/answer");
        // Winning s1 shows the title and disables the camera's Physics2DRaycaster. It also sets
        // s1's Type to 2 and gives s2 Type 1, and Next then loads Level2 and destroys the panel.
        Host.OpenLevel("s1", 1, null, Win(title));
        Host.LevelFsm.SetState("Win");
        GameWinPanel panel = Host.UI<GameWinPanel>();
        Assert.True(panel.TagImg.enabled);
        Assert.Same(title, panel.TagImg.sprite);
        Assert.False(Camera.main.GetComponent<Physics2DRaycaster>().enabled);
        Assert.Equal(2, (int)Levels["s1"]["Type"]);
        Assert.Equal(1, (int)Levels["s2"]["Type"]);
        ClickAndLoad(panel.NextBtn);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Assert.False(panel);

        // From s30, Next leads back to StageScene instead of another level.
        Host.OpenLevel("s30", 1, null, Win());
        Host.LevelFsm.SetState("Win");
        panel = Host.UI<GameWinPanel>();
        Assert.False(panel.TagImg.enabled);
        ClickAndLoad(panel.NextBtn);
        Assert.Equal("StageScene", SceneManager.GetActiveScene().name);
        Assert.False(panel);
    }

    [Fact]
    public void UnderFixedNumAWinUnlocksTheFirstLevelNotHeld()
    {
        // EXConfig.SP's m_Type is set through reflection and set back to NextLevel in finally,
        // since the singleton carries into later tests.
        Host.Set(EXConfig.SP, "m_Type", EXLevelAddType.FixedNum);
        try
        {
            FreshPlayer();
            Host.OpenLevel("s2", 1, null, Win());
            Host.LevelFsm.SetState("Win");
            // Under FixedNum, winning s2 on a fresh save gives s4 Type 1 and leaves four level
            // entries; Home goes to StageScene.
            Assert.Equal(2, (int)Levels["s2"]["Type"]);
            Assert.Equal(1, (int)Levels["s4"]["Type"]);
            Assert.Equal(4, Levels.Count);
            ClickAndLoad(Host.UI<GameWinPanel>().HomeBtn);
            Assert.Equal("StageScene", SceneManager.GetActiveScene().name);
        }
        finally
        {
            Host.Set(EXConfig.SP, "m_Type", EXLevelAddType.NextLevel);
        }
    }

    [Fact]
    public void LoseResetOpensTheSameLevelAgain()
    {
        FreshPlayer();
        // A null sprite leaves TagImg off; Reset reloads Level1 with a new level FSM and keeps s1
        // at Type 1.
        Host.OpenLevel("s1", 1, null, new FsmState("Lose") { Actions = { new EXGameLose { sprite = (Sprite)null } } });
        PlayMakerFSM first = Host.LevelFsm;
        first.SetState("Lose");
        GameLosePanel panel = Host.UI<GameLosePanel>();
        Assert.False(panel.TagImg.enabled);
        ClickAndLoad(panel.ResetBtn);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.NotSame(first, Host.LevelFsm);
        Assert.False(panel);
        Assert.Equal(1, (int)Levels["s1"]["Type"]);
    }

    [Fact]
    public void TouchBanStopsClicksAndLetsThemThroughAgain()
    {
        FreshPlayer();
        Host.OpenLevel("s1", 1, null,
            new FsmState("Ban") { Actions = { new EXTouchBan { IsGlobal = true, Ban = true, BanBag = false } } },
            new FsmState("Free") { Actions = { new EXTouchBan { IsGlobal = true, Ban = false, BanBag = false } } },
            new FsmState("BanScene") { Actions = { new EXTouchBan { IsGlobal = false, Ban = true, BanBag = true } } },
            new FsmState("FreeScene") { Actions = { new EXTouchBan { IsGlobal = false, Ban = false, BanBag = false } } });
        int clicks = 0;
        var thing = new GameObject("Thing");
        thing.AddComponent<SXEventTriggerListener>().OnClick = (go, data) => clicks++;
        GameUI ui = Host.UI<GameUI>();
        try
        {
            // A global ban blocks the click on Thing until Free; the scene ban blocks it too and
            // disables NextStageBtn until FreeScene.
            Host.LevelFsm.SetState("Ban");
            Host.Click(thing);
            Assert.Equal(0, clicks);
            Host.LevelFsm.SetState("Free");
            Host.Click(thing);
            Assert.Equal(1, clicks);

            Host.LevelFsm.SetState("BanScene");
            Host.Click(thing);
            Assert.Equal(1, clicks);
            Assert.False(ui.NextStageBtn.enabled);
            Host.LevelFsm.SetState("FreeScene");
            Host.Click(thing);
            Assert.Equal(2, clicks);
            Assert.True(ui.NextStageBtn.enabled);
        }
        finally
        {
            // Clears the input module's Ban so a failed assertion cannot leave input blocked for
            // the tests after it.
            SXDirector.SP.SXInputModule.Ban = false;
        }
    }
}
