using System;
using System.IO;
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[Collection("Game")]
public class SetUpPanelTests
{
    static SetUpPanel OpenMenu()
    {
        Host.FreshSave();
        SXSingleton<EXUserDataManager>.SP.IsFrist = false;
        SXSingleton<EXUserDataManager>.SP.IsGuide = true;
        Host.OpenLevel("s1");
        Host.Click(Host.UI<GameUI>().MenuBtn.gameObject);
        return Host.UI<SetUpPanel>();
    }

    static void Slide(Slider slider, float to)
    {
        var rt = (RectTransform)slider.transform;
        var at = new Vector3(rt.position.x + (to - 0.5f) * rt.sizeDelta.x, rt.position.y, 0);
        Player.Pointer(at, true, slider.gameObject);
        Host.Frames();
        Player.Pointer(at, false, slider.gameObject);
        Host.Frames();
    }

    static GameObject Close(Component panel)
    {
        return Array.Find(panel.GetComponentsInChildren<Button>(), b => b.name == "Close").gameObject;
    }

    static LitJson.JsonData Save()
    {
        return LitJson.JsonMapper.ToObject(File.ReadAllText(Host.SavePath));
    }

    [Fact]
    public void SliderSetsVolumeAndOnlyAMovedSliderSavesOnClose()
    {
        SetUpPanel panel = OpenMenu();
        Assert.Equal(0.6f, panel.SoundSlider.value);
        Slide(panel.SoundSlider, 0);
        Assert.Equal(0, SXAudioManager.SP.MusicVolume);
        Assert.True(panel.SoundToggle.isDisable);
        Slide(panel.SoundSlider, 0.257f);
        Assert.Equal(25, SXAudioManager.SP.MusicVolume);
        Assert.False(panel.SoundToggle.isDisable);
        Host.Click(panel.SoundToggle.gameObject);
        Assert.False(panel.SoundToggle.isDisable);
        Host.Click(Close(panel));
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(25, (int)Save()["SoundVolume"]);
        Assert.False((bool)Save()["IsSound"]);

        File.SetLastWriteTimeUtc(Host.SavePath, new DateTime(2000, 1, 1));
        Host.Click(Host.UI<GameUI>().MenuBtn.gameObject);
        Assert.True(panel.gameObject.activeSelf);
        Host.Click(Close(panel));
        Assert.Equal(2000, File.GetLastWriteTimeUtc(Host.SavePath).Year);
    }

    [Fact]
    public void HelpStopsGameTimeUntilTheGuideCloses()
    {
        SetUpPanel panel = OpenMenu();
        Host.Click(panel.HelpBtn.gameObject);
        GuidePanel guide = Host.UI<GuidePanel>();
        Assert.Equal(0, Time.timeScale);
        Host.Click(Close(guide));
        Assert.False(guide.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RateOpensTheChannelUrl()
    {
        SetUpPanel panel = OpenMenu();
        string logged = null;
        Application.LogCallback capture = (text, stack, type) => logged = text.StartsWith("OpenURL ") ? text : logged;
        Application.logMessageReceived += capture;
        Host.Click(panel.RateBtn.gameObject);
        Application.logMessageReceived -= capture;
        var table = LitJson.JsonMapper.ToObject(Resources.Load<TextAsset>("Configs/ChannelDefualtCfg").text);
        Assert.Equal("OpenURL " + (string)table["Key1"], logged);
    }

    [Fact]
    public void AnswerReplayAndHomeLeaveTheMenu()
    {
        SetUpPanel panel = OpenMenu();
        Host.Click(panel.AnswerBtn.gameObject);
        Assert.True(Host.UI<TipPanel>().gameObject.activeInHierarchy);
        Assert.False(panel.gameObject.activeSelf);

        panel = OpenMenu();
        LevelScene level = Object.FindObjectOfType<LevelScene>();
        Host.Click(panel.ReplayBtn.gameObject);
        Host.Frames();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.False(level);
        Assert.NotNull(Object.FindObjectOfType<LevelScene>());

        Host.Click(Host.UI<GameUI>().MenuBtn.gameObject);
        Host.Click(Host.UI<SetUpPanel>().HomeBtn.gameObject);
        Host.Frames();
        Assert.Equal("Welcome", SceneManager.GetActiveScene().name);
    }
}
