/*
 * Fills two panels with achievement grids for paired groups s1 and s2 through s29 and s30. addNum
 * and cutNum move both numbers by 2 and rebuild both panels through UpdateAchievement. That method
 * clears a panel, adds one img_cj grid per group entry, and shows either the achievement's picture
 * with click handlers or a locked picture.
 */
using System.Collections.Generic;
using SunX;
using UnityEngine;
using UnityEngine.UI;

public class TKpanelRefresh : MonoBehaviour
{
    /// <summary>
    /// Both start at 1 and 2 and change together by 2, so upNum stays odd and downNum is upNum + 1.
    /// </summary>
    private int upNum;
    private int downNum;

    //每个父类 
    public RectTransform father;
    public RectTransform fatherDown;
    public RectTransform canvas;
    void Start()
    {
        upNum = 1;
        downNum = 2;
        UpdateAchievement("s" + upNum, father);
        UpdateAchievement("s" + downNum, fatherDown);
    }

    // Update is called once per frame
    void Update()
    {

    }
    //向左翻
    public void addNum()
    {
        // This equality stop works because upNum steps by 2 from 1; 29 pairs with TKnumCount's
        // page 15.
        if (upNum == 29)
        {
            return;
        }
        upNum += 2;
        downNum += 2;
        UpdateAchievement("s" + upNum, father);
        UpdateAchievement("s" + downNum, fatherDown);
    }
    //向右翻
    public void cutNum()
    {
        if (upNum == 1)
        {
            return;
        }
        upNum -= 2;
        downNum -= 2;
        UpdateAchievement("s" + upNum, father);
        UpdateAchievement("s" + downNum, fatherDown);
    }

    //刷新各个格子
    public void UpdateAchievement(string levelID, RectTransform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // this loop.
            Destroy(parent.GetChild(i).gameObject);
        }
        //拿到对应页面的vo
        List<AchievementVo> group = SXSingleton<AchievementVoCfgMgr>.SP.GetGroup(levelID);
        //建格子列表
        List<GameObject> grids = new List<GameObject>();
        //根据格子数生成
        for (int j = 0; j < group.Count; j++)
        {
            GameObject grid = Instantiate(Resources.Load<GameObject>("prefabs/img_cj"), parent);
            grids.Add(grid);
        }
        //根据是否已获取显示图片 
        

        for (int j = 0, s = group.Count; j < s; j++)
        {
            if (SXSingleton<EXUserDataManager>.SP.IsAchievement(group[j].ID))
            {
                // ID and grid are copied into locals so each listener captures this grid's values
                // rather than the shared loop variable j.
                int ID = group[j].ID;
                GameObject grid = grids[j];
                Sprite sprite = Resources.Load<Sprite>(group[j].Path);


                grids[j].transform.GetChild(1).GetComponent<Image>().sprite = sprite;

                //如果没阅读过则开启红点
                if (!SXSingleton<EXUserDataManager>.SP.isReadAchievement(ID))
                {
                    // Child 2 of the grid is the unread red dot; openShowAchiPanel turns it off
                    // again.
                    grids[j].transform.GetChild(2).gameObject.SetActive(true);
                }
                //开启绑定
                grids[j].GetComponent<Button>().onClick.AddListener(() => openShowAchiPanel(sprite, grid));
                // Marking the achievement read makes the next rebuild skip the red dot.
                grids[j].GetComponent<Button>().onClick.AddListener(() => SXSingleton<EXUserDataManager>.SP.readAchievement(ID));
            }
            else
            {
                grids[j].transform.GetChild(1).GetComponent<Image>().sprite = Resources.Load<Sprite>("picture/cjjm_wh");
                grids[j].transform.GetChild(1).transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            }
        }


    }

    //打开成就展示面板并修改图片
    public void openShowAchiPanel(Sprite sp, GameObject grid)
    {

        GameObject go = Instantiate(Resources.Load<GameObject>("prefabs/Panel_showAchi"), canvas);
        go.transform.GetChild(0).GetComponent<Image>().sprite = sp;
        grid.transform.GetChild(3).gameObject.SetActive(false);
        grid.transform.GetChild(2).gameObject.SetActive(false);

    }
}
