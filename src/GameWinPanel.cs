using DG.Tweening;
using SunX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 胜利界面
/// </summary>
public class GameWinPanel : SXUIBaseView
{
    // 回到主页按钮
    public SXButtonScale HomeBtn = null;
    // 下一个关卡按钮
    public SXButtonScale NextBtn = null;
    // 重置按钮
    public SXButtonScale ResetBtn = null;
    // 广告盒子
    public RectTransform AdsBox = null;
    // 标题图片
    public Image TagImg = null;
    // 声音
    public AudioClip audioClip = null;
 }
