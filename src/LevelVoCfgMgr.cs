/*
 * Level config table that also keeps all rows in a list sorted by Order after a successful load.
 */
using System.Collections;
using System.Collections.Generic;
using SunX;
/// <summary>
/// 关卡配置管理器
/// </summary>
public class LevelVoCfgMgr : CCfg1KeyMgrTemplate<LevelVoCfgMgr, string, LevelVo>
{
    public List<LevelVo> LevelVoLists;
    public override bool Init(UnityEngine.TextAsset text)
    {
        bool result = base.Init(text);
        if (result)
        {
            LevelVoLists = new List<LevelVo>(m_ItemTable.Values);
            // List.Sort is not stable, so levels sharing an Order value may come out in any
            // relative order.
            LevelVoLists.Sort(Comparer);
        }
        return result;
    }

    private int Comparer(LevelVo x, LevelVo y)
    {
        return x.Order.CompareTo(y.Order);
    }

}
