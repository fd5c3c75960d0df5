/*
 * Event name strings shared by senders and listeners through SXEventManager. Each value equals its
 * field name, so a rename must change both the field and its string.
 */
using UnityEngine;

public class EXEvent
{
	/// <summary>
	/// Sent with a bool. EXTouchBan passes !Ban, so true here means game UI may be touched.
	/// </summary>
	public static readonly string GameTouchBan = "GameTouchBan";		//点击屏蔽
    public static readonly string GameBagBan = "GameBagBan";			//点击背包屏蔽
    public static readonly string GameOver = "GameOver";				//游戏结束

    public static readonly string PickUpItem = "PickUpItem";			//拾取道具
    public static readonly string DeleteItem = "DeleteItem";			//删除物品

    public static readonly string BagAddItem = "BagAddItem";			//加入背包道具
    public static readonly string BagDragItem = "BagDragItem";			//开始拖拽背包物品
    public static readonly string BagItemDrop = "BagItemDrop";			//放下背包物品

    /// <summary>
    /// EXSetStage sends this with EXExecuteTag.SaveUserData first and then the stage number.
    /// </summary>
    public static readonly string ChangeStage = "ChangeStage";			//切换场景
    public static readonly string LevelWin = "LevelWin";				//通关

    public static readonly string Achievement = "Achievement";          //成就
    public static readonly string ShowRectADS = "ShowRectADS";

    public static readonly string EXUI_GameUI_UpdateStageBtn = "EXUI_GameUI_UpdateStageBtn";			//更新UI场景切换按钮
    public static readonly string EXUI_GameUI_VisbleStageBtnBox = "EXUI_GameUI_VisbleStageBtnBox";			//设置关卡box
    public static readonly string EXUI_GameUI_AddChild = "EXUI_GameUI_AddChild";			//加入物体到指定列表
    public static readonly string EXUI_GameUI_UpdateTipBtn = "EXUI_GameUI_UpdateTipBtn";    //更新提示按钮
}
