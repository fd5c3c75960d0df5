using EpicToonFX;
using HutongGames.PlayMaker;
using Renvelix;
using SunX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class SceneComponentTests
{
    [Fact]
    public void HpCountsDownOnceASecondAndSends20HpThen0Hp()
    {
        Slider slider = null;
        PlayMakerFSM fsm = null;
        Host.Load("HpLevel", () =>
        {
            fsm = Host.Fsm(new GameObject("Hp"),
                new FsmState("Full") { Transitions = { { "20Hp", "Low" } } },
                new FsmState("Low") { Transitions = { { "0Hp", "Dead" } } },
                new FsmState("Dead"));
            slider = new GameObject("HpBar", typeof(RectTransform), typeof(Slider)).GetComponent<Slider>();
            slider.maxValue = 65;
            slider.value = 65;
            slider.gameObject.AddComponent<Hp_12Level>();
        });

        Host.Frames(44, 1f);
        Assert.Equal(21, slider.value);
        Assert.Equal("Full", fsm.ActiveStateName);
        Host.Frames(1, 1f);
        Assert.Equal("Low", fsm.ActiveStateName);
        Host.Frames(19, 1f);
        Assert.Equal("Low", fsm.ActiveStateName);
        Host.Frames(1, 1f);
        Assert.Equal(0, slider.value);
        Assert.Equal("Dead", fsm.ActiveStateName);
    }

    [Fact]
    public void ScrollSnapsToTheNearestPageWhenAPressThatBeganOnItEnds()
    {
        ScrollRect scroll = null;
        GameObject other = null;
        Host.Load("Pages", () =>
        {
            var content = new GameObject("Content", typeof(RectTransform));
            for (int i = 0; i < 5; i++)
            {
                new GameObject("Page" + i, typeof(RectTransform)).transform.SetParent(content.transform);
            }
            scroll = new GameObject("Scroll", typeof(RectTransform), typeof(FScrollPage)).GetComponent<ScrollRect>();
            scroll.content = (RectTransform)content.transform;
            scroll.gameObject.AddComponent<handleSc>().page = scroll.GetComponent<FScrollPage>();
            other = new GameObject("Other", typeof(RectTransform));
        });
        scroll.horizontalNormalizedPosition = 0.6f;

        Host.Click(other);
        Assert.Equal(0.6f, scroll.horizontalNormalizedPosition);

        Player.Pointer(Vector3.zero, true, scroll.gameObject);
        Host.Frames();
        Player.Pointer(new Vector3(300, 0, 0), false, other);
        Host.Frames();
        Assert.Equal(0.5f, scroll.horizontalNormalizedPosition);
    }

    [Fact]
    public void LightFadesOverItsLifeAndIsRemoved()
    {
        Light light = null;
        Host.Load("Flash", () =>
        {
            light = new GameObject("Flash", typeof(Light)).GetComponent<Light>();
            light.gameObject.AddComponent<ETFXLightFade>().life = 1f;
        });

        Host.Frames(1, 0.5f);
        Assert.InRange(light.intensity, 0.4f, 0.5f);
        Assert.NotNull(light.gameObject.GetComponent<Light>());
        Host.Frames(1, 0.5f);
        Assert.Null(light.gameObject.GetComponent<Light>());
    }

    [Fact]
    public void AtlasGivesAnItemIconByNameFromAnyOrTheNamedAtlas()
    {
        EXAtlasManager atlas = SXSingleton<EXAtlasManager>.SP;
        string icon = SXSingleton<BagItemVoCfgMgr>.SP.GetConfig(2).IconUrl;

        Assert.Equal(icon, atlas.GetSprite(icon).name);
        Assert.Same(atlas.GetSprite(icon), atlas.GetSprite(icon, "ItemAtlas"));
        Assert.Null(atlas.GetSprite("missing"));
        Assert.Null(atlas.GetSprite(icon, "missing"));
    }

    [Fact]
    public void ClickUnderlineScrollingAndSpawnersFollowTheirRules()
    {
        ClickAnim click = null;
        Text label = null;
        Material sea = null;
        Host.Load("Effects", () =>
        {
            Host.MainCamera();
            click = new GameObject("Click", typeof(Animator)).AddComponent<ClickAnim>();
            label = new GameObject("Label", typeof(RectTransform)).AddComponent<Text>();
            label.text = "Play";
            label.gameObject.AddComponent<TextUnderLine>();
            var uv = new GameObject("Sea", typeof(SpriteRenderer)).AddComponent<SXSpriteRendererOffsetUV>();
            Host.Set(uv, "m_SpeedX", 0.75f);
            sea = uv.GetComponent<Renderer>().material;
            new GameObject("Gun").AddComponent<scrollTDP>();
        });

        Player.Pointer(new Vector3(3, 4, -10), true);
        Host.Frames(2, 0.75f);
        Player.Pointer(new Vector3(3, 4, -10), false);
        Assert.Equal(new Vector3(3, 4, 0), click.transform.position);
        Assert.Equal("ClickAnim", click.GetComponent<Animator>().CurrentState);

        Text line = label.transform.GetChild(0).GetComponent<Text>();
        Assert.Equal("____", line.text);
        Assert.False(line.raycastTarget);
        Assert.Null(line.GetComponent<TextUnderLine>());

        Assert.InRange(sea.mainTextureOffset.x, 0.13f, 0.15f);

        Rigidbody2D[] shots = Object.FindObjectsOfType<Rigidbody2D>();
        Assert.Equal(2, shots.Length);
        Assert.All(shots, shot =>
        {
            Assert.InRange(shot.RelativeForce.x, -180, -121);
            Assert.Equal(200, shot.RelativeForce.y);
            Assert.InRange(shot.transform.localEulerAngles.z, -30, 29);
        });
    }
}
