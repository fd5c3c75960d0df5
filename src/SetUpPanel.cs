/*
 * Settings view with the rating button, sound toggle and volume slider, plus replay, home, help
 * and answer buttons.
 */
using SunX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 设置界面
/// </summary>
public class SetUpPanel : SXUIBaseView
{
    // tween 盒子
    public RectTransform Box = null;
    // 商店评分按钮
    public Button RateBtn = null;
    // 开启音效按钮
    public SXButtonToggle SoundToggle = null;
    // 音效大小进度条
    public Slider SoundSlider = null;
    // 重玩按钮
    public SXButtonScale ReplayBtn = null;
    // 回到首页按钮
    public SXButtonScale HomeBtn = null;
    // 帮助按钮
    public SXButtonScale HelpBtn = null;
    //  解答按钮
    public SXButtonScale AnswerBtn = null;

    /// <summary>
    /// Without a parent, the view raises the add-child event so the game UI adopts it; once
    /// parented, showing only reactivates the object.
    /// </summary>
    public override void Show()
    {
        if (transform.parent == null)
        {
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_AddChild, this);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

}
