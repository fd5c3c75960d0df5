/*
 * Item config rows keyed by ID and loaded through a one-key config manager, plus the payload
 * attached to drag data. Clone gives each picked-up item its own record. It copies the string
 * arrays into new arrays, so edits to a clone's arrays do not reach the shared config row.
 */
using System;
using SunX;

public class BagItemVoCfgMgr : CCfg1KeyMgrTemplate<BagItemVoCfgMgr, int, BagItemVo>
{

}

public class BagItemVo : ITabItemWith1Key<int>
{
    public int ID;
    public string IconUrl;
    public bool IsUse;
    public string[] UseTarget;
    public bool IsShow;
    public string ShowUrl;

    public bool IsCanCombine; //是否可以合成
    public int CombineItemID; //合成ID
    public bool IsCanDecompose; //是否可以分解
    public int DecomposeItemID; //分解ID
    public bool IsPile; //是否可以使用堆叠
    public int NumPile; // 堆叠数量
    public string Sound; //音效
    public string CustomPrefab; // 自定义预设
    public string[] Triggers; // 预设触发器
    public int GetKey1()
    {
        return ID;
    }

    public BagItemVo Clone()
    {
        BagItemVo vo = new BagItemVo();
        vo.ID = ID;
        vo.IconUrl = IconUrl;
        vo.IsUse = IsUse;
        // UseTarget is copied unconditionally, while Triggers is copied only when non-null and
        // otherwise stays null in the clone.
        vo.UseTarget = new string[UseTarget.Length];
        UseTarget.CopyTo(vo.UseTarget, 0);
        vo.IsShow = IsShow;
        vo.ShowUrl = ShowUrl;
        vo.IsCanCombine = IsCanCombine;
        vo.CombineItemID = CombineItemID;
        vo.IsCanDecompose = IsCanDecompose;
        vo.DecomposeItemID = DecomposeItemID;
        vo.IsPile = IsPile;
        vo.NumPile = NumPile;
        vo.Sound = Sound;
        vo.CustomPrefab = CustomPrefab;
        if (Triggers != null)
        {
            vo.Triggers = new string[Triggers.Length];
            Triggers.CopyTo(vo.Triggers, 0);
        }
        return vo;
    }
}

public class EXItemDragDataObject
{
    public BagItemVo Vo;
    public bool IsDelete;
}
