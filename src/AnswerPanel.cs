/*
 * Answer view with the hint image, the hint text and the paging buttons. The first Show attaches
 * it under the game UI through an event, and later calls only reactivate it.
 */
using SunX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 解答界面
/// </summary>
public class AnswerPanel : SXUIBaseView
{
    // 盒子
    public RectTransform Box = null;
    // 解答图片
    public Image TipImg = null;
    // 解答文字
    public Text TipText = null;

    // 下一个按钮
    public SXButtonScale NextBtn = null;
    // 上一个按钮
    public SXButtonScale PreBtn = null;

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
