/*
 * Holds the recipe table keyed by ID: each Items[i], paired with ItemNums[i], is consumed to
 * produce ItemID.
 */
using SunX;

public class BagItemCombineVoCfgMgr : CCfg1KeyMgrTemplate<BagItemCombineVoCfgMgr, int, BagItemCombineVo>
{

}

public class BagItemCombineVo : ITabItemWith1Key<int>
{
    public int ID;
    public int ItemID; // 生成物品ID
    public int[] Items; // 合成所需物品
    public int[] ItemNums; // 合成所需物品数量

    public int GetKey1()
    {
        return ID;
    }
}
