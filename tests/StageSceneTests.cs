using System.Collections.Generic;
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class StageSceneTests
{
    static readonly Color Normal = new Color(1, 1, 1), Selected = new Color(1, 0, 0), Disabled = new Color(0.5f, 0.5f, 0.5f);

    static void SaveWithS1Cleared()
    {
        Host.FreshSave();
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataType("s1");
    }

    [Fact]
    public void StageSceneListsLevelsAndSecondClickStartsUnlockedLevel()
    {
        SaveWithS1Cleared();
        Transform box = null;
        Host.Load("StageScene", () =>
        {
            GameObject prefab = Host.Ui("Item");
            NumStageItem item = prefab.AddComponent<NumStageItem>();
            Host.Set(item, "m_NumTxt", Host.Ui("Num", prefab.transform).AddComponent<Text>());
            Host.Set(item, "m_SelectedImg", Host.Ui("Selected", prefab.transform).AddComponent<Image>());
            Host.Set(item, "m_NormaledColor", Normal);
            Host.Set(item, "m_SelectedColor", Selected);
            Host.Set(item, "m_DisableColor", Disabled);
            box = Host.Ui("Box").transform;
            StageScene scene = Host.Ui("StageScene").AddComponent<StageScene>();
            Host.Set(scene, "m_ItemPrefab", item);
            Host.Set(scene, "m_Box", box);
        });
        var items = new List<NumStageItem>();
        foreach (Transform child in box)
        {
            items.Add(child.GetComponent<NumStageItem>());
        }
        Assert.Equal(30, items.Count);
        for (int i = 0; i < 30; i++)
        {
            Assert.Equal("s" + (i + 1), items[i].LevelID);
        }
        Text num(int i) => Host.Get<Text>(items[i], "m_NumTxt");
        Image selected(int i) => Host.Get<Image>(items[i], "m_SelectedImg");
        Assert.Equal(Disabled, num(4).color);
        Assert.Equal(Normal, num(1).color);

        Host.Click(items[4].gameObject);
        Assert.DoesNotContain(items, it => it.SelectType == StageItem.SelectType_Selected);

        Host.Click(items[0].gameObject);
        Host.Click(items[1].gameObject);
        Assert.Equal(StageItem.SelectType_NotSelected, items[0].SelectType);
        Assert.False(selected(0).enabled);
        Assert.Equal(Normal, num(0).color);
        Assert.Equal(StageItem.SelectType_Selected, items[1].SelectType);
        Assert.True(selected(1).enabled);
        Assert.Equal(Selected, num(1).color);
        Assert.Equal("StageScene", SceneManager.GetActiveScene().name);

        Host.Click(items[1].gameObject);
        Host.Frames();
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
        Assert.Equal("s2", vo.ID);
        Assert.NotSame(SXSingleton<LevelVoCfgMgr>.SP.GetConfig("s2"), vo);
    }

    [Fact]
    public void CardStageSceneShowsLocksAndSelectedLevelsAchievements()
    {
        SaveWithS1Cleared();
        Transform content = null, box = null;
        Host.Load("CardStageScene", () =>
        {
            GameObject scroll = Host.Ui("Scroll");
            content = Host.Ui("Content", scroll.transform).transform;
            for (int i = 0; i < 30; i++)
            {
                GameObject mark = Host.Ui("Bookmark" + i, content);
                Bookmark bookmark = mark.AddComponent<Bookmark>();
                GameObject img = Host.Ui("Img", mark.transform);
                Host.Set(bookmark, "m_Image", img.AddComponent<Image>());
                img.AddComponent<SXImageGray>();
                Host.Set(bookmark, "m_Listener", img.AddComponent<SXEventTriggerListener>());
                bookmark.TGYZ = Host.Ui("TGYZ", mark.transform).AddComponent<Image>();
                bookmark.TGYZ.enabled = false;
            }
            box = Host.Ui("Box").transform;
            CardStageScene scene = Host.Ui("CardStageScene").AddComponent<CardStageScene>();
            Host.Set(scene, "m_ScrollRect", scroll.AddComponent<ScrollRect>());
            Host.Set(scene, "m_Box", box);
        });
        Bookmark mark(int i) => content.GetChild(i).GetComponent<Bookmark>();
        GameObject img(int i) => content.GetChild(i).GetChild(0).gameObject;
        Assert.True(mark(0).TGYZ.enabled);
        Assert.False(mark(1).TGYZ.enabled);
        Assert.False(img(1).GetComponent<SXImageGray>().IsGray);
        Assert.True(img(4).GetComponent<SXImageGray>().IsGray);

        LevelInfoBox s1Box = box.GetComponentInChildren<LevelInfoBox>();
        Assert.Equal(1, mark(0).SelectType);
        Assert.Equal(new[] { "xzgq_gq_cjkx", "xzgq_gq_cjkx" }, Marks(s1Box));
        Assert.False(Host.Get<GameObject>(s1Box, "m_Pass").activeSelf);

        Host.Click(img(4));
        Assert.Equal(1, mark(0).SelectType);

        Host.Click(img(1));
        Assert.Equal(2, box.childCount);
        Assert.False(s1Box.gameObject.activeSelf);
        foreach (AchievementVo a in SXSingleton<AchievementVoCfgMgr>.SP.GetGroup("s1"))
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.Achievement, a.ID);
        }
        Host.Click(img(0));
        Assert.Equal(2, box.childCount);
        Assert.True(s1Box.gameObject.activeSelf);
        Assert.Equal(new[] { "xzgq_gq_cjhx", "xzgq_gq_cjhx" }, Marks(s1Box));
        Assert.True(Host.Get<GameObject>(s1Box, "m_Pass").activeSelf);
        Assert.True(SXSingleton<EXUserDataManager>.SP.isstageComplete("s1"));

        Host.Click(img(0));
        Host.Frames();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    static string[] Marks(LevelInfoBox box)
    {
        var names = new List<string>();
        foreach (AchievementItem item in box.GetComponentsInChildren<AchievementItem>())
        {
            names.Add(Host.Get<Image>(item, "m_Img").sprite.name);
        }
        return names.ToArray();
    }
}
