using DG.Tweening;
using Renvelix;
using SunX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背包界面
/// </summary>
public class BagPanel : SXUIBaseView
{
    // 背包物品预制道具
    public BagItem BagItemPrefab = null;
    // 动画滚动容器组件
    public ScrollRect ScrollView = null;
}
