/*
 * Hint view with the tip box and the buttons to get a tip, get the answer or view it. It is shown
 * under the game UI like the other panels.
 */
using SunX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示界面
/// </summary>
public class TipPanel : SXUIBaseView
{
    // 盒子
    public RectTransform box = null;
    // 提示内容盒子
    public GameObject tipBox = null;
    // 提示文字
    public Text tipTxt = null;
    // 获取提示按钮
    public SXButtonScale getTipBtn = null;
    // 获取解答按钮
    public SXButtonScale getAnswerBtn = null;
    // 查看解答按钮
    public SXButtonScale showAnswerBtn = null;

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

    public override void CloseView()
    {
        // The rect ad show event is raised before the base close runs.
        SXEventManager.SP.ExecuteEvent(EXEvent.ShowRectADS);
        base.CloseView();
    }
}
