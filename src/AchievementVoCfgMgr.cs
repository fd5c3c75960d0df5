/*
 * Loads the achievement configs and keeps them as a list sorted by ascending ID. It also groups
 * them by their Level string, so one level's achievements can be fetched in ID order.
 */
using SunX;
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementVoCfgMgr : CCfg1KeyMgrTemplate<AchievementVoCfgMgr, int, AchievementVo>
{

    public List<AchievementVo> AchievementVoLists;
    SortedList<string, List<AchievementVo>> m_Maps;

    public override bool Init(TextAsset text)
    {
        bool rst = base.Init(text);
        if (rst)
        {
            AchievementVoLists = new List<AchievementVo>(m_ItemTable.Values);
            AchievementVoLists.Sort(Comparer);

            m_Maps = new SortedList<string, List<AchievementVo>>();
            var len = AchievementVoLists.Count;
            AchievementVo vo;
            for (var i = 0; i < len; i++)
            {
                vo = AchievementVoLists[i];

                // Groups are filled in sorted order, so IDs 3 (A), 1 (B), 2 (A) give A = [2, 3]
                // and B = [1].
                List<AchievementVo> group = GetGroup(vo.Level);
                if (group == null)
                {
                    group = new List<AchievementVo>();
                    m_Maps.Add(vo.Level, group);
                }
                group.Add(vo);
            }
        }

        return rst;
    }

    public List<AchievementVo> GetGroup(string key)
    {
        // m_Maps exists only after a successful Init, and an unknown key returns null.
        if (m_Maps.ContainsKey(key))
        {
            return m_Maps[key];
        }

        return null;
    }

    int Comparer(AchievementVo x, AchievementVo y)
    {
        return x.ID.CompareTo(y.ID);
    }
}
