/*
 * Drives the achievement feature end to end through Host. An EXAchievement FSM action unlocks an
 * id and slides the AchievementCard popup in. The AchievementScene page view lists every
 * configured achievement. A book assembled from TKnumCount, TKpanelRefresh and TKnextPage turns by
 * swipes. LoadBook builds that book and stores its parts in the static fields that Swipe and
 * AssertPage read, so each book test calls LoadBook first.
 */
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class AchievementTests
{
    /// <summary>
    /// Ten fresh sprites for digits 0 to 9; AssertPage compares the shown digits by reference, so
    /// index d means digit d.
    /// </summary>
    static Sprite[] s_Digits;
    static TKnumCount s_Count;
    static TKpanelRefresh s_Panels;
    static GameObject s_Book;

    static T Ui<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = Host.Ui(name, parent);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static Sprite Pic(string name)
    {
        return Resources.Load<Sprite>("picture/" + name);
    }

    /// <summary>
    /// Returns one top-level save key as JSON text, e.g. "[7]" when that list holds id 7 alone.
    /// </summary>
    static string Saved(string key)
    {
        return LitJson.JsonMapper.ToObject(File.ReadAllText(Host.SavePath))[key].ToJson();
    }

    [Fact]
    public void FirstTimeIsSavedAndPopsUpOnceAndThePopupOpensAchievementScene()
    {
        Host.FreshSave();
        Host.Load("Welcome", () => Host.Set(Ui<Welcome>("Welcome"), "m_SoundToggle", Ui<SXButtonToggle>("Sound")));
        AchievementCard card = Assert.Single(Object.FindObjectsOfType<AchievementCard>());
        Image img = Host.Get<Image>(card, "m_Img");
        PlayMakerFSM fsm = Host.Fsm(new GameObject("Fsm"), new FsmState("Get") { Actions = { new EXAchievement { AchievementID = 7 } } });
        Host.Frames(41);
        Assert.Same(Pic("cj_7"), img.overrideSprite);
        Assert.Equal(-200f, card.transform.localPosition.x, 1);
        Host.Frames(120);
        Assert.Equal(0f, card.transform.localPosition.x, 1);

        // Entering Get again unlocks 7 a second time: the sprite staying null shows no new popup,
        // and the save still lists 7 once.
        img.overrideSprite = null;
        fsm.SetState("Get");
        Host.Frames(40);
        Assert.Null(img.overrideSprite);
        Assert.Equal("[7]", Saved("Achievements"));

        // With SetUpPanel open, a card click destroys the panel at once and loads AchievementScene
        // a frame later, while the card survives the scene change.
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.SetUpPanel);
        SetUpPanel panel = Object.FindObjectsOfType<SetUpPanel>()[0];
        Host.Click(img.gameObject);
        Assert.False(panel);
        Host.Frames();
        Assert.Equal("AchievementScene", SceneManager.GetActiveScene().name);
        Assert.True(card);
    }

    [Fact]
    public void SceneListsAchievementsOnPagesOf12TurnsThemAndBackOpensStageScene()
    {
        Host.FreshSave();
        // Ids 13 and 49 sit at indices 12 and 48, the first slot of page 1 and of page 4 at 12 per
        // page; page 1's second slot, with no unlock, has no sprite.
        SXSingleton<EXUserDataManager>.SP.SetAchievement(13);
        SXSingleton<EXUserDataManager>.SP.SetAchievement(49);
        SXButtonScale back = null, pre = null, next = null;
        RectTransform content = null;
        Host.Load("AchievementScene", () =>
        {
            var scene = Ui<AchievementScene>("AchievementScene");
            var item = Ui<AchievementItem>("Item");
            Host.Set(item, "m_Img", Ui<Image>("Img", item.transform));
            var view = Ui<SXPageView>("PageView");
            content = view.content = Ui<RectTransform>("Content", view.transform);
            Host.Set(scene, "m_PagePrefab", Ui<RectTransform>("Page"));
            Host.Set(scene, "m_ItemPrefab", item);
            Host.Set(scene, "m_PageView", view);
            back = Ui<SXButtonScale>("Back");
            back.onClick.AddListener(scene.ClickBack);
            Host.Set(scene, "m_PreBtn", pre = Ui<SXButtonScale>("Pre"));
            pre.onClick.AddListener(view.PrePage);
            Host.Set(scene, "m_NextBtn", next = Ui<SXButtonScale>("Next"));
            next.onClick.AddListener(view.NextPage);
        });
        int n = SXSingleton<AchievementVoCfgMgr>.SP.AchievementVoLists.Count;
        // (n + 11) / 12 rounds up: 60 achievements make 5 pages, 61 would make 6.
        Assert.Equal((n + 11) / 12, content.childCount);
        Assert.Equal(n, content.GetComponentsInChildren<AchievementItem>(true).Length);
        Assert.Same(Pic("cj_13"), content.GetChild(1).GetChild(0).GetComponentInChildren<Image>().sprite);
        Assert.Null(content.GetChild(1).GetChild(1).GetComponentInChildren<Image>().sprite);

        System.Func<int[]> shown = () => Enumerable.Range(0, content.childCount).Where(i => content.GetChild(i).gameObject.activeSelf).ToArray();
        Assert.Equal(new[] { 0 }, shown());
        // Five Next clicks from page 0 leave page 4 shown, full with 12 slots and starting with
        // 49; Pre then steps back one.
        for (int i = 0; i < 5; i++)
        {
            Host.Click(next.gameObject);
        }
        Assert.Equal(new[] { 4 }, shown());
        Assert.Same(Pic("cj_49"), content.GetChild(4).GetChild(0).GetComponentInChildren<Image>().sprite);
        Assert.Equal(12, content.GetChild(4).childCount);
        Host.Click(pre.gameObject);
        Assert.Equal(new[] { 3 }, shown());

        Host.Click(back.gameObject);
        Host.Frames();
        Assert.Equal("StageScene", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Resets the save and unlocks the given ids, then builds the book while the scene loads:
    /// TKnumCount gets the digit sprites and seven Images set by field name, TKpanelRefresh gets
    /// the Up and Down parents, and TKnextPage has s_Count and s_Panels assigned to a and b.
    /// </summary>
    static void LoadBook(params int[] unlocked)
    {
        Host.FreshSave();
        foreach (int id in unlocked)
        {
            SXSingleton<EXUserDataManager>.SP.SetAchievement(id);
        }
        s_Digits = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();
        Host.Load("AchievementScene", () =>
        {
            var canvas = Ui<RectTransform>("Canvas");
            s_Count = canvas.gameObject.AddComponent<TKnumCount>();
            s_Count.numbers = s_Digits;
            foreach (string f in new[] { "num1", "num2", "num3", "cardNum1_1", "cardNum1_2", "cardNum2_1", "cardNum2_2" })
            {
                Host.Set(s_Count, f, Ui<Image>(f, canvas));
            }
            s_Panels = canvas.gameObject.AddComponent<TKpanelRefresh>();
            s_Panels.father = Ui<RectTransform>("Up", canvas);
            s_Panels.fatherDown = Ui<RectTransform>("Down", canvas);
            s_Panels.canvas = canvas;
            var next = Ui<TKnextPage>("Book", canvas);
            next.a = s_Count;
            next.b = s_Panels;
            s_Book = next.gameObject;
        });
    }

    /// <summary>
    /// Each swipe is three pointer events one frame apart: press at x 600, still pressed at 600 +
    /// dx, released there; i % 3 picks the step, so times = 2 sends i = 0 to 5.
    /// </summary>
    static void Swipe(float dx, int times = 1)
    {
        for (int i = 0; i < times * 3; i++)
        {
            Player.Pointer(new Vector3(i % 3 == 0 ? 600 : 600 + dx, 300), i % 3 < 2, s_Book);
            Host.Frames();
        }
    }

    /// <summary>
    /// Pages below 10 are read from num1, later ones from num3 holding the units digit; the cards
    /// are card and card + 1 as two digits each, so card 29 expects 2, 9, 3, 0. Child 1 of each
    /// half's first slot carries its picture.
    /// </summary>
    static void AssertPage(int page, int card, string up, string down)
    {
        Image pageImg = page < 10 ? s_Count.num1 : s_Count.num3;
        Assert.True(pageImg.enabled && pageImg.sprite == s_Digits[page % 10]);
        var digits = new[] { card / 10, card % 10, (card + 1) / 10, (card + 1) % 10 }.Select(d => s_Digits[d]);
        Assert.Equal(digits, new[] { s_Count.cardNum1_1, s_Count.cardNum1_2, s_Count.cardNum2_1, s_Count.cardNum2_2 }.Select(c => c.sprite));
        Assert.Same(Pic(up), s_Panels.father.GetChild(0).GetChild(1).GetComponent<Image>().sprite);
        Assert.Same(Pic(down), s_Panels.fatherDown.GetChild(0).GetChild(1).GetComponent<Image>().sprite);
    }

    /// <summary>
    /// In each check card is 2 × page − 1. A 499-pixel swipe does not turn; four 500-pixel swipes
    /// reach page 5, cards 9 and 10; twelve 600-pixel swipes would pass page 17, yet the book stops
    /// at page 15, cards 29 and 30.
    /// </summary>
    [Fact]
    public void BookTurnsBySwipesOf500PixelsFromS1S2ToS29S30()
    {
        LoadBook(17, 59);
        AssertPage(1, 1, "cjjm_wh", "cjjm_wh");
        Swipe(-499);
        AssertPage(1, 1, "cjjm_wh", "cjjm_wh");
        Swipe(-500, 4);
        AssertPage(5, 9, "cj_17", "cjjm_wh");
        Swipe(-600, 12);
        AssertPage(15, 29, "cjjm_wh", "cj_59");
    }

    [Fact]
    public void UnlockedSlotClickShowsItsPictureAndSavesItReadLockedSlotDoesNothing()
    {
        LoadBook(1);
        // Child 2 of the unlocked slot is active until the click; the click appends a viewer to
        // the canvas whose child 0 shows cj_1 and whose child 1 closes it, and readAchi records 1.
        Transform slot = s_Panels.father.GetChild(0);
        Assert.True(slot.GetChild(2).gameObject.activeSelf);
        int children = s_Panels.canvas.childCount;
        Host.Click(slot.gameObject);
        Assert.False(slot.GetChild(2).gameObject.activeSelf);
        Image shown = s_Panels.canvas.GetChild(children).GetChild(0).GetComponent<Image>();
        Assert.Same(Pic("cj_1"), shown.sprite);
        Assert.Equal("[1]", Saved("readAchi"));
        Host.Click(shown.transform.parent.GetChild(1).gameObject);
        Assert.False(shown.transform.parent.gameObject.activeSelf);

        // The second slot, not unlocked here, adds no viewer and leaves readAchi as it was.
        Host.Click(s_Panels.father.GetChild(1).gameObject);
        Assert.Equal(children + 1, s_Panels.canvas.childCount);
        Assert.Equal("[1]", Saved("readAchi"));
    }
}
