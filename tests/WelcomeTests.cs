/*
 * Tests the Welcome screen through the shared game host. One helper loads the Welcome scene with a
 * sound toggle injected into its private field, and another reads the save file back as JSON. The
 * sound test mutes through the toggle, checks volumes and saved fields, re-initializes user data
 * to confirm the muted save restores silence, then unmutes. The second test loads twice, expects a
 * single achievement popup, and checks that Start activates StageScene.
 */
using System.IO;
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests in one xUnit collection never run in parallel, so they don't race on the shared singletons
/// and save file.
/// </summary>
[Collection("Game")]
public class WelcomeTests
{
    static Welcome LoadWelcome()
    {
        Welcome welcome = null;
        Host.Load("Welcome", () =>
        {
            var toggle = new GameObject("SoundToggle", typeof(RectTransform)).AddComponent<SXButtonToggle>();
            welcome = new GameObject("Welcome").AddComponent<Welcome>();
            // Injection is by field name, so renaming m_SoundToggle in Welcome breaks this helper.
            Host.Set(welcome, "m_SoundToggle", toggle);
        });
        return welcome;
    }

    static LitJson.JsonData Save()
    {
        return LitJson.JsonMapper.ToObject(File.ReadAllText(Host.SavePath));
    }

    [Fact]
    public void SoundToggleMutesAndUnmutesAndTheMutedSaveStartsSilent()
    {
        Host.FreshSave();
        SXSingleton<EXUserDataManager>.SP.IsFrist = false;
        GameObject toggle = Host.Get<SXButtonToggle>(LoadWelcome(), "m_SoundToggle").gameObject;
        Host.Click(toggle);
        Assert.Equal(0, SXAudioManager.SP.MusicVolume);
        Assert.Equal(0, SXAudioManager.SP.SoundVolume);
        Assert.Equal(0, (int)Save()["SoundVolume"]);
        Assert.True((bool)Save()["IsSound"]);

        // Volumes are forced to 100 so that only Init restoring the muted save can bring them back
        // to 0.
        SXAudioManager.SP.MusicVolume = SXAudioManager.SP.SoundVolume = 100;
        SXSingleton<EXUserDataManager>.SP.Init();
        Assert.Equal(0, SXAudioManager.SP.MusicVolume);
        Assert.Equal(0, SXAudioManager.SP.SoundVolume);

        SXButtonToggle again = Host.Get<SXButtonToggle>(LoadWelcome(), "m_SoundToggle");
        // A Welcome built from a muted save starts with its toggle disabled.
        Assert.True(again.isDisable);
        Host.Click(again.gameObject);
        Assert.Equal(100, SXAudioManager.SP.MusicVolume);
        Assert.Equal(100, SXAudioManager.SP.SoundVolume);
        Assert.Equal(100, (int)Save()["SoundVolume"]);
        Assert.False((bool)Save()["IsSound"]);
    }

    [Fact]
    public void WelcomeKeepsOneAchievementPopupAndStartOpensStageScene()
    {
        // The first load is discarded, so the single-card assert checks that a second load adds no
        // duplicate popup.
        LoadWelcome();
        Welcome welcome = LoadWelcome();
        AchievementCard card = Assert.Single(Object.FindObjectsOfType<AchievementCard>());
        Assert.NotNull(card.transform.parent.GetComponent<SXCanvasMatch>());

        var start = new GameObject("Start", typeof(RectTransform)).AddComponent<Button>();
        start.onClick.AddListener(welcome.ClickStart);
        Host.Click(start.gameObject);
        Host.Frames();
        Assert.Equal("StageScene", SceneManager.GetActiveScene().name);
    }
}
