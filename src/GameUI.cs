using DG.Tweening;
using SunX;
using UnityEngine;

/// <summary>
/// 游戏中主界面
/// </summary>
public class GameUI : SXUIBaseView
{
    // 求助按钮
    public SXButtonScale TipBtn = null;
    /// <summary>
    /// Opens the in-game menu.
    /// </summary>
    public SXButtonScale MenuBtn = null;

    // 分页按钮 盒子
    public GameObject StageBtnBox = null;
    // 上一步按钮
    public SXButtonScale PreStageBtn = null;
    // 下一步按钮
    public SXButtonScale NextStageBtn = null;

    // 求助按钮第18关   中间灯效  图片类
    public Sprite TipLight = null;
}
