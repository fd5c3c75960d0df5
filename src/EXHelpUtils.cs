/*
 * Shared helpers: stage box mask constants, a way to set an FSM's state that works before or after
 * the FSM starts, a system language code, and a static drag layer reference.
 */
using UnityEngine;

public class EXHelpUtils
{
    public static readonly int StageVisbleBox_Switch_Mask = 1;//场景切换按钮Mask
    public static readonly int StageVisbleBox_Camera_Mask = 2;//摄像机Mask

    /// <summary>
    /// 改变关卡FSM状态
    /// </summary>
    /// <param name="fsmComponent"></param>
    /// <param name="stateName"></param>
    public static void ChangeFSMState(PlayMakerFSM fsmComponent, string stateName)
    {
        // Once initialised, the FSM switches now; before that, setting StartState makes it begin
        // in stateName instead.
        if (fsmComponent.Fsm.Initialized)
        {
            fsmComponent.Fsm.SetState(stateName);
        }
        else
        {
            fsmComponent.Fsm.StartState = stateName;
        }
    }

    /// <summary>
    /// 对应TMP了解析的语言
    /// </summary>
    public static string SystemLanguage
    {
        get
        {
            // Maps the device language to a code. Chinese and ChineseSimplified both give "zh-cn",
            // and any language not listed falls back to "en".
            switch (Application.systemLanguage)
            {
                case UnityEngine.SystemLanguage.English: return "en";
                case UnityEngine.SystemLanguage.Chinese: return "zh-cn";
                case UnityEngine.SystemLanguage.ChineseSimplified: return "zh-cn";
                case UnityEngine.SystemLanguage.ChineseTraditional: return "zh-hk";
                case UnityEngine.SystemLanguage.Japanese: return "jp";
                case UnityEngine.SystemLanguage.Korean: return "ko";
				default: 
                    return "en";
            }
        }
    }

    public static RectTransform ItemDragLayer;
}
