/*
 * Root script for a level scene. On Awake it shows the game UI and listens for GameOver. On Start
 * it sets up a stage transition, adding EXStageTransitionDefault when none is present, and listens
 * for ChangeStage only for multi-stage levels. It then opens the guide once and requests ads.
 * OnDestroy removes the game UI and every event it added.
 */
using SunX;
using SunX.Attribute;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// EX关卡场景
/// </summary>
public class LevelScene : MonoBehaviour
{

    EXStageTransitionBase m_Transition;

    [SerializeField]
    [SXMin(1)]
    int m_TotalStage = 1;

    [SerializeField]
    [SXMin(1)]
    int m_CurStage = 1;

    void Awake()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameUI);
        SXEventManager.SP.AddEvent(EXEvent.GameOver, onGameOver, this);
    }

    void Start()
    {
        //多个舞台，注入关卡场景切换事件
        if (m_TotalStage > 1)
        {
            SXEventManager.SP.AddEvent(EXEvent.ChangeStage, onChangeStage, this);
        }

        m_Transition = GetComponent<EXStageTransitionBase>();
        if (!m_Transition)
        {
            m_Transition = gameObject.AddComponent<EXStageTransitionDefault>();
        }
        m_Transition.Init(m_CurStage, m_TotalStage);

        //若玩家没有打开过引导界面，强制打开1次引导界面
        if (!SXSingleton<EXUserDataManager>.SP.IsGuide)
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GuidePanel);
            SXSingleton<EXUserDataManager>.SP.IsGuide = true;
        }

        //显示广告
        EXADSManager.ShowBanner(EXADSManager.BannerAdsID);
        EXADSManager.ShowInterstitial();

    }

    void OnDestroy()
    {
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestory, EXUIConfig.GameUI);
        SXEventManager.SP.RemoveAllEvent(this);
    }

    void onChangeStage(string tag, params object[] args)
    {
        // Two arguments jump to the stage in args[1]. One argument moves by args[0]; for example,
        // -1 from stage 3 asks for stage 2.
        if (args.Length == 2)       //参数为2个时，做指定舞台切换
        {
            m_CurStage = (int)args[1];
        }
        else         //参数为1个时，做舞台移动
        {
            m_CurStage += (int)args[0];
        }

        // Storing the clamped result keeps m_CurStage in range for the next relative move.
        m_CurStage = m_Transition.Transform(m_CurStage);
    }

    void onGameOver(string tag, object[] args)
    {
        StartCoroutine(delay());
    }

    IEnumerator delay()
    {
        //保留一帧画面，以做贴图快照
        yield return null;
        Scene curScene = SceneManager.GetActiveScene();
        GameObject[] objs = curScene.GetRootGameObjects();
        int i = objs.Length;
        while (--i >= 0)
        {
            // Only root objects tagged MainCamera survive, and children are destroyed with their
            // roots.
            if (objs[i].tag == "MainCamera") continue;
            Destroy(objs[i]);
        }
    }
}
