/*
 * Item detail view with an icon, a confirm button and a sound clip. Show asks the game UI by event
 * to adopt the view when it has no parent; otherwise it just reactivates it.
 */
using DG.Tweening;
using SunX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 物品详细界面(包括物品说明)
/// </summary>
public class BagItemPanel : SXUIBaseView
{
    // 盒子
    public RectTransform box = null;
    // 物品icon
    public Image itemImg = null;
    // 确定按钮
    public Button okBtn = null;
    // 音效
    public AudioClip audioClip = null;
    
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
