/*
 * Stage-select screen that creates one item per configured level, in Order order, and gives each
 * the lock state from the save. Selection works so that a first tap selects a level and a second
 * tap on the same one starts it.
 */
using System;
using System.Collections.Generic;
using SunX;
using UnityEngine;

public class StageScene : MonoBehaviour
{
    /// <summary>
    /// Static, so the sorted list is built once and reused on later loads of this scene.
    /// </summary>
    static List<LevelVo> m_Lists;

    [SerializeField]
    StageItem m_ItemPrefab;
    [SerializeField]
    RectTransform m_Box;

    StageItem m_SelectedItem;

    void Start()
    {
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        if (m_Lists == null)
        {
            m_Lists = new List<LevelVo>(SXSingleton<LevelVoCfgMgr>.SP.ItemTable.Values);
            m_Lists.Sort(Comparer);
        }

        int len = m_Lists.Count;

        UserLevelData userLevelData;
        for (int i = 0; i < len; i++)
        {
            StageItem item = Instantiate(m_ItemPrefab);
            // A level that is absent from the save is shown as locked.
            userLevelData = SXSingleton<EXUserDataManager>.SP.GetLevelData(m_Lists[i].ID);
            //userLevelData.Type为0 表示该关卡未解锁，为1表示已解锁，为2表示已通关
            item.InitData(m_Lists[i].ID, userLevelData != null ? userLevelData.Type : StageItem.LockType_Lock);
            item.OnSelectedHanld = onSelectLevel;
            item.transform.SetParent(m_Box, false);
        }
    }

    public void onClickHome()
    {
        SXDirector.SP.LoadScene("Welcome");
    }

    void onSelectLevel(StageItem item)
    {

        if (m_SelectedItem != null)
        {
            // Tapping A selects it; tapping B then deselects A and selects B; tapping B again
            // creates B's level.
            if (m_SelectedItem == item)
            {
                SXSingleton<LevelManager>.SP.CreateLevel(item.LevelID);
                return;
            }

            m_SelectedItem.SelectType = StageItem.SelectType_NotSelected;
        }

        m_SelectedItem = item;
        m_SelectedItem.SelectType = StageItem.SelectType_Selected;
    }


    int Comparer(LevelVo x, LevelVo y)
    {
        return x.Order.CompareTo(y.Order);
    }
}
