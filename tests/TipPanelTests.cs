using System;
using System.IO;
using System.Linq;
using SunX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class TipPanelTests
{
    static GameUI OpenLevel(string id)
    {
        SXSingleton<EXUserDataManager>.SP.IsGuide = true;
        Host.OpenLevel(id);
        return UnityEngine.Object.FindObjectOfType<GameUI>();
    }

    static LitJson.JsonData SavedLevel(string id)
    {
        return LitJson.JsonMapper.ToObject(File.ReadAllText(Host.SavePath))["Levels"][id];
    }

    [Fact]
    public void GetTipThenAnswerAndPageThroughTwoPages()
    {
        Host.FreshSave();
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataType("s1");
        GameUI ui = OpenLevel("s2");
        Host.Click(ui.TipBtn.gameObject);
        TipPanel tip = UnityEngine.Object.FindObjectOfType<TipPanel>();
        Assert.True(tip.getTipBtn.gameObject.activeSelf);
        Assert.False(tip.tipBox.activeSelf);
        Assert.False(tip.getAnswerBtn.interactable);
        Assert.All(tip.getAnswerBtn.GetComponentsInChildren<SXImageGray>(), g => Assert.True(g.IsGray));

        Host.Click(tip.getTipBtn.gameObject);
        Assert.True((bool)SavedLevel("s2")["IsTip"]);
        Assert.False(tip.getTipBtn.gameObject.activeSelf);
        Assert.Equal("Look behind the curtain.", tip.tipTxt.text);
        Assert.True(tip.getAnswerBtn.interactable);
        Assert.All(tip.getAnswerBtn.GetComponentsInChildren<SXImageGray>(), g => Assert.False(g.IsGray));
        Assert.Same(ui.TipLight, ui.TipBtn.GetComponent<Image>().sprite);

        Host.Click(tip.getAnswerBtn.gameObject);
        Assert.True((bool)SavedLevel("s2")["IsAnswer"]);
        Assert.False(tip.gameObject.activeSelf);
        AnswerPanel answer = UnityEngine.Object.FindObjectOfType<AnswerPanel>();
        Assert.Equal("Open the curtain and take the key.", answer.TipText.text);
        Assert.False(answer.PreBtn.gameObject.activeSelf);
        Host.Click(answer.NextBtn.gameObject);
        Assert.Equal("Drag the key onto the door.", answer.TipText.text);
        Assert.False(answer.NextBtn.gameObject.activeSelf);
        Host.Click(answer.PreBtn.gameObject);
        Assert.Equal("Open the curtain and take the key.", answer.TipText.text);
        Assert.True(answer.NextBtn.gameObject.activeSelf && !answer.PreBtn.gameObject.activeSelf);
        Host.Click(answer.GetComponentsInChildren<Button>().First(b => b.name == "Close").gameObject);
        Assert.False(answer.gameObject.activeSelf);

        string lang = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
            Host.Click(ui.TipBtn.gameObject);
            Assert.Equal("看看窗帘后面。", tip.tipTxt.text);
            Assert.False(tip.getAnswerBtn.gameObject.activeSelf);
            Host.Click(tip.showAnswerBtn.gameObject);
            Assert.True(answer.gameObject.activeSelf);
            Assert.Equal("拉开窗帘，拿到钥匙。", answer.TipText.text);
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", lang);
        }
    }

    [Fact]
    public void WithoutAdsGetTipShowsNoPermissionAndSavesNothing()
    {
        Host.FreshSave();
        GameUI ui = OpenLevel("s1");
        Host.Click(ui.TipBtn.gameObject);
        TipPanel tip = UnityEngine.Object.FindObjectOfType<TipPanel>();
        try
        {
            EXADSManager.Init(null);
            Host.Click(tip.getTipBtn.gameObject);
        }
        finally
        {
            EXADSManager.Init(new AdsDebug());
        }
        GameObject dialog = Host.Find("UIRoot/Dialog");
        Assert.Equal("No Permission!", Host.Find("UIRoot/Dialog/Text").GetComponent<Text>().text);
        Assert.False((bool)SavedLevel("s1")["IsTip"]);
        Assert.False(tip.tipBox.activeSelf);
        Host.Click(Host.Find("UIRoot/Dialog/Close"));
        Assert.False(dialog);

        Host.Click(tip.getTipBtn.gameObject);
        Host.Click(tip.getAnswerBtn.gameObject);
        AnswerPanel answer = UnityEngine.Object.FindObjectOfType<AnswerPanel>();
        Assert.False(answer.NextBtn.gameObject.activeSelf || answer.PreBtn.gameObject.activeSelf);
    }
}
