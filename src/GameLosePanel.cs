using DG.Tweening;
using SunX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 失败界面
/// </summary>
public class GameLosePanel : SXUIBaseView
{
    // 回到主页按钮
    public SXButtonScale HomeBtn = null;
    // 重置按钮
    public SXButtonScale ResetBtn = null;

    // 解答按钮
    public Button TipBtn = null;
    // 广告盒子
    public RectTransform AdsBox = null;
    // 标题图片
    public Image TagImg = null;
    // 音效
    public AudioClip audioClip = null;
}
