/*
 * Level info box that marks each achievement slot as earned or not and records the stage as
 * complete once every slot is earned. It then shows the pass marker from the stored completion
 * state.
 */
using System;
using System.Collections.Generic;
using SunX;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 关卡简介面板
/// </summary>
/// 
public class LevelInfoBox : MonoBehaviour
{
    [SerializeField]
    private List<AchievementItem> m_AchievementItems = null;
    int cjCount = 0;

    [SerializeField]
    private GameObject m_Pass = null;
    bool iscom = false;

    public void UpdateAchievement(string levelID)
    {
        var items = SXSingleton<AchievementVoCfgMgr>.SP.GetGroup(levelID);
        cjCount = 0;
        // Loops over the slot count and reads items by the same index, so the config group needs
        // at least that many entries.
        for (int i = 0, len = m_AchievementItems.Count; i < len; i++)
        {
            if (SXSingleton<EXUserDataManager>.SP.IsAchievement(items[i].ID))
            {
                m_AchievementItems[i].SetAchievementImage("picture/xzgq_gq_cjhx");
                //已经获得
                cjCount += 1;
            }
            else
            {
                m_AchievementItems[i].SetAchievementImage("picture/xzgq_gq_cjkx"); //未获得
            }
        }

        if (cjCount == m_AchievementItems.Count)
        {
            SXSingleton<EXUserDataManager>.SP.addCompleteStage(levelID);
        }

        UpdatePass(SXSingleton<EXUserDataManager>.SP.isstageComplete(levelID));
    }

    private void OnEnable()
    {
        // Uses the count from the last UpdateAchievement. With an empty slot list both values are
        // 0, so the marker is re-shown.
        if (cjCount == m_AchievementItems.Count)
        {
            UpdatePass(true);
        }
    }

    public void UpdatePass(bool b)
    {
        if (iscom == true)
        {
            return;
        }
        m_Pass.SetActive(b);
    }
}
