/*
 * Application start-up. It disables multi-touch and registers a controller for each UI panel. It
 * then brings up the SDK layer, game managers, resources, config tables, channel config and save
 * data in a fixed order. Finally it sets the default ad manager, hooks level-over handling and
 * starts background music. The order matters because later steps read what earlier ones load.
 */
using System.Collections.Generic;
using SunX;
using UnityEngine;
using SXChannel;

public class Launch : SXLaunchApp
{
    public override void StartUp()
    {
        Input.multiTouchEnabled = false;
        UIConfig.Init();
        _initUI();
        _initEscapeX();
    }

    void _initUI()
    {
        // Each panel ID is bound to a controller built from that panel's UIConfig entry, so
        // UIConfig.Init must run first.
        SXUIMananger uiManager = SXSingleton<SXUIMananger>.SP;
        //GameUI
        uiManager.RegisterUICtrl(EXUIConfig.GameUI, new GameUICtrl(UIConfig.GetSXUIVo(EXUIConfig.GameUI)));

        uiManager.RegisterUICtrl(EXUIConfig.BagPanel, new BagPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.BagPanel)));


        //GameWinPanel
        uiManager.RegisterUICtrl(EXUIConfig.GameWinPanel, new GameWinPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GameWinPanel)));

        //GameLosePanel
        uiManager.RegisterUICtrl(EXUIConfig.GameLosePanel, new GameLosePanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GameLosePanel)));

        //BagItemPanel
        uiManager.RegisterUICtrl(EXUIConfig.BagItemPanel, new BagItemPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.BagItemPanel)));

        uiManager.RegisterUICtrl(EXUIConfig.TipPanel, new TipPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.TipPanel)));

        uiManager.RegisterUICtrl(EXUIConfig.SetUpPanel, new SetUpPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.SetUpPanel)));

        uiManager.RegisterUICtrl(EXUIConfig.AnswerPanel, new AnswerPanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.AnswerPanel)));

        uiManager.RegisterUICtrl(EXUIConfig.GuidePanel, new GuidePanelCtrl(UIConfig.GetSXUIVo(EXUIConfig.GuidePanel)));
    }

    void _initEscapeX()
    {
        // 初始化 EXPluginSDK
        EXPluginSDKUtil.Init(Key);
        SXSingleton<LevelManager>.SP.Init(null);
        SXSingleton<DragManager>.SP.Init();
        SXSingleton<AchievementMgr>.SP.Init();

        // The execute manager is sized by tag count and must exist before the save manager
        // registers its save handler.
        SXSingleton<SXExecuteMgr>.SP.Init(EXExecuteTag.TagMaxNum);

        // EXConfig and the level table must be loaded before the save data, because a new save
        // reads the add mode, the open level count and the level list.
        _initRes();
        _initCfg();
        _initChannel();
        // 先初始化 配置再初始化存档
        SXSingleton<EXUserDataManager>.SP.Init();

        // This runs synchronously, while the SDK's own ad setup starts 0.1 s later in a coroutine,
        // so that setup comes second.
        EXADSManager.Init(new AdsDebug());

        SXSingleton<LevelManager>.SP.LevelOverAction += CardStageScene.LevelOverAction;

        SXAudioManager.SP.PlayMusic("bgm1");
    }

    /// <summary>
    /// 初始化资源
    /// </summary>
    void _initRes()
    {
        EXConfig.SP.Init();

        SXSingleton<EXAtlasManager>.SP.LoadAtlas("SpriteAtlas/ItemAtlas");
    }

    /// <summary>
    /// 初始化数据配置表
    /// </summary>
    void _initCfg()
    {
        SXSingleton<AchievementVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/AchievementCfg"));
        SXSingleton<BagItemCombineVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/BagItemCombineCfg"));
        SXSingleton<BagItemVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/BagItemCfg"));
        SXSingleton<LevelVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/LevelCfg"));
        SXSingleton<TipVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/TipCfg"));
        SXSingleton<AnswerVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Configs/AnswerCfg"));
    }

    /// <summary>
    /// 根据渠道类型选择不同的配置表
    /// </summary>
    void _initChannel()
    {
        Dictionary<string, string> map = new Dictionary<string, string> {
            { "appstore", "Configs/ChannelAppStoreCfg" },
            { "googleplay", "Configs/ChannelGooglePlayCfg" },
            { "taptap", "Configs/ChannelTapTapCfg"},
            { "oppo", "Configs/ChannelOppoCfg"},
            { "vivo", "Configs/ChannelVivoCfg" },
            { "m4399", "Configs/ChannelM4399Cfg" },
            { "review", "Configs/ChannelReviewNoAdsCfg" },

        };

        string channel = ChannelManager.ChannelName;
        // An unrecognised channel name falls back to the default channel config.
        if (map.TryGetValue(channel, out var res))
        {
            SXSingleton<ChannelManager>.SP.Init(res);
        }
        else
        {
            SXSingleton<ChannelManager>.SP.Init("Configs/ChannelDefualtCfg");
        }
    }

    static string Key = "YOUR_CONFIG_KEY";
}
