/*
 * Builds the achievement gallery: it reads all achievement configs in ID order, lays them out in
 * pages of twelve items inside a page view, and shows an item's image only when the save data
 * records that achievement. The back button returns to the stage-select scene.
 */
using SunX;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementScene : MonoBehaviour
{
    /// <summary>
    /// Static, so the page index handed to the page view is kept across loads of this scene.
    /// </summary>
    static int m_Page;
    readonly int m_Num = 12;
    [SerializeField]
    RectTransform m_PagePrefab;
    [SerializeField]
    AchievementItem m_ItemPrefab;
    [SerializeField]
    SXPageView m_PageView;
    [SerializeField]
    SXButtonScale m_PreBtn;
    [SerializeField]
    SXButtonScale m_NextBtn;


    List<AchievementItem> m_Items;

    void Start()
    {
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        List<AchievementVo> lists = SXSingleton<AchievementVoCfgMgr>.SP.AchievementVoLists;
        int len = lists.Count;
        // For example, 30 achievements give ceil(30 / 12) = 3 pages holding 12, 12 and 6 items,
        // and an empty list gives zero pages.
        int pageNum = Mathf.CeilToInt((float)len / m_Num);

        m_Items = new List<AchievementItem>(len);
        var item_index = 0;

        for (int i = 0; i < pageNum; i++)
        {
            RectTransform page = Instantiate(m_PagePrefab, m_PageView.content, false);
            for (int j = 0; j < m_Num; j++)
            {
                AchievementItem item = Instantiate(m_ItemPrefab, page, false);
                if(SXSingleton<EXUserDataManager>.SP.IsAchievement(lists[item_index].ID))
                {
                    item.SetAchievementImage(lists[item_index].Path);
                }
                else
                {
                    item.SetAchievementImage(null);
                }
                m_Items.Add(item);
                item_index++;
                // Ends the last page early once every achievement has an item, so no empty slots
                // are created.
                if (item_index >= len)
                {
                    break;
                }
            }
        }
        m_PageView.Init(m_Page);
    }

    public void ClickBack()
    {
        SXDirector.SP.LoadScene("StageScene");
    }
}
