/*
 * Static registry of UI descriptors. Init builds a SortedList keyed by UIID that holds each
 * panel's SXUIVo, and GetSXUIVo looks one up. Init must run before any lookup, since the list is
 * null until then. An ID that was never registered makes the indexer throw KeyNotFoundException.
 */
using SunX;
using System.Collections.Generic; // 增加SortedList的引用
using UnityEngine;

public class UIConfig : MonoBehaviour
{
    // 有序列表，目的：就是为了排序
    // 按Key（UIID）进行自动排序
    static SortedList<int, SXUIVo> m_UIMaps = null;

    public static void Init()
    {
        m_UIMaps = new SortedList<int, SXUIVo>(16);
        // Add throws if two of these IDs are equal.
        m_UIMaps.Add(EXUIConfig.GameUI, SXUIVo.Create(EXUIConfig.GameUI, "GameUI", 0, false));
        m_UIMaps.Add(EXUIConfig.GameWinPanel, SXUIVo.Create(EXUIConfig.GameWinPanel, "GameWinPanel", 10, false));
        m_UIMaps.Add(EXUIConfig.GameLosePanel, SXUIVo.Create(EXUIConfig.GameLosePanel, "GameLosePanel", 10, false));
        m_UIMaps.Add(EXUIConfig.BagItemPanel, SXUIVo.Create(EXUIConfig.BagItemPanel, "BagItemPanel", 0, false));
        m_UIMaps.Add(EXUIConfig.SetUpPanel, SXUIVo.Create(EXUIConfig.SetUpPanel, "SetUpPanel", 0, false));
        m_UIMaps.Add(EXUIConfig.AnswerPanel, SXUIVo.Create(EXUIConfig.AnswerPanel, "AnswerPanel", 0, false));
        m_UIMaps.Add(EXUIConfig.TipPanel, SXUIVo.Create(EXUIConfig.TipPanel, "TipPanel", 0, false));
        m_UIMaps.Add(EXUIConfig.BagPanel, SXUIVo.Create(EXUIConfig.BagPanel, "BagPanel", 0, true));
        m_UIMaps.Add(EXUIConfig.GuidePanel, SXUIVo.Create(EXUIConfig.GuidePanel, "GuidePanel", 1, false));
    }

    public static SXUIVo GetSXUIVo(int uiid)
    {
        return m_UIMaps[uiid];
    }

}
