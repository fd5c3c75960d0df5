/*
 * Stage-select scene that builds one bookmark per configured level, tracks the selected one and
 * shows that level's info box. Start wires each bookmark to onSelectLevel and then reselects the
 * stored index. A second click on the selected bookmark starts the level. Info boxes are
 * instantiated on first view and cached by level ID, and only the current one is active.
 */
using System.Collections.Generic;
using SunX;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选择关卡的场景 左右滑动选择关卡
/// </summary>
public class CardStageScene : MonoBehaviour
{
    [SerializeField]
    private ScrollRect m_ScrollRect = null;
    [SerializeField]
    private RectTransform m_Box = null;

    public StageItem m_SelectedItem = null;
    private LevelInfoBox m_CurLevelInfoBox = null;

    private List<LevelVo> m_Lists = null;

    public List<StageItem> m_Item = null;

    private Dictionary<string, LevelInfoBox> m_PrefabMap = null;

    /// <summary>
    /// Static, so the last selected index survives scene reloads and Start reopens on it; it begins
    /// at 0.
    /// </summary>
    private static int m_CurLevel;

    private void Start()
    {
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);

        m_Lists = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;
        int count = m_Lists.Count;
        m_PrefabMap = new Dictionary<string, LevelInfoBox>(count);
        m_Item = new List<StageItem>(count);
        for (int i = 0; i < count; i++)
        {
            // i为关卡，先获取其父节点 Content
            var item = m_ScrollRect.transform.GetChild(0).GetChild(i).GetComponent<Bookmark>();
            // Levels without saved data are treated as locked. The content must hold at least as
            // many Bookmark children as there are levels.
            var userData = SXSingleton<EXUserDataManager>.SP.GetLevelData(m_Lists[i].ID);
            item.InitData(m_Lists[i].ID, userData != null ? userData.Type : StageItem.LockType_Lock);
            item.OnSelectedHanld = onSelectLevel;
            m_Item.Add(item);
        }

        onSelectLevel(m_Item[m_CurLevel]);
    }

    public void ClickHome()
    {
        SXDirector.SP.LoadScene("Welcome");
    }

    public void onSelectLevel(StageItem item)
    {
        if (m_SelectedItem != null)
        {
            // Clicking the already selected item creates its level; any other click only moves the
            // selection.
            if (m_SelectedItem == item)
            {
                SXSingleton<LevelManager>.SP.CreateLevel(item.LevelID);
            }
            else
            {
                m_SelectedItem.SelectType = StageItem.SelectType_NotSelected;
            }
        }

        m_SelectedItem = item;
        m_SelectedItem.SelectType = StageItem.SelectType_Selected;

        m_CurLevel = m_Item.IndexOf(item);

        updateLevelInfo(item.LevelID);
    }

    public void updateLevelInfo(string levelID)
    {
        if (m_CurLevelInfoBox != null)
        {
            m_CurLevelInfoBox.gameObject.SetActive(false);
        }

        LevelInfoBox box;
        if (!m_PrefabMap.TryGetValue(levelID, out box))
        {
            // The config's Img value is used as the Resources path of the info box prefab, which
            // is parented under m_Box.
            box = Instantiate(Resources.Load<LevelInfoBox>(SXSingleton<LevelVoCfgMgr>.SP.GetConfig(levelID).Img), m_Box, false);
            m_PrefabMap.Add(levelID, box);
        }
        else
        {
            box.gameObject.SetActive(true);
        }

        box.UpdateAchievement(levelID);

        m_CurLevelInfoBox = box;
    }

    public static void LevelOverAction()
    {
        SXDirector.SP.LoadScene("StageScene");
    }
}
