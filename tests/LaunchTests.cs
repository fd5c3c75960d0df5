using System.IO;
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Game")]
public class LaunchTests
{
    [Fact]
    public void FirstLaunchOpensLevel0AndSavesThenLaterLaunchesOpenWelcome()
    {
        Assert.Equal("Level0", GameFixture.FirstScene);
        LitJson.JsonData save = LitJson.JsonMapper.ToObject(GameFixture.FirstSave);
        Assert.False((bool)save["IsFirst"]);
        Assert.Equal(1, (int)save["Levels"]["s1"]["Type"]);
        Assert.Equal("bgm1", SXAudioManager.SP.Music.clip.name);
        Assert.True(SXAudioManager.SP.Music.isPlaying && SXAudioManager.SP.Music.loop);
        Assert.NotNull(Host.UI<BagPanel>());

        // The next launch reads that save.
        File.WriteAllText(Host.SavePath, GameFixture.FirstSave);
        SXSingleton<EXUserDataManager>.SP.Init();
        Host.Load("Launch", () => new GameObject("Launch").AddComponent<LaunchScene>());
        Host.Frames();
        Assert.Equal("Welcome", SceneManager.GetActiveScene().name);
    }
}
