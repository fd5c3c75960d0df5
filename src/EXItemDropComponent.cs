/*
 * Drop target for dragged bag items. It accepts a drag only when the item's UseTarget list names
 * this GameObject, and passes accepted drops to OnDropHandle listeners. RaycasetValid decides
 * whether raycasts stop here.
 */
using SunX;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// EX背包道具投放组件
/// </summary>
public class EXItemDropComponent : DropComponent, ISXRaycastFilter
{
    /// <summary>
    /// 过滤射线能否反射
    /// false 射线可过
    /// true 射线无法穿过
    /// </summary>
    public bool RaycasetValid = true;

    public delegate void VoidDelegate(DragDataInfo dragDataInfo);
    public event VoidDelegate OnDropHandle;

    /// <summary>
    /// 用来验证道具是否可以拖拽过来
    /// </summary>
    /// <returns></returns>
    public override bool DropJudge(DragDataInfo dragDataInfo)
    {
        // Data that is not an EXItemDragDataObject, including null, is refused.
        EXItemDragDataObject ddo = dragDataInfo.Data as EXItemDragDataObject;
        if (ddo == null) return false;
        // The match uses the exact GameObject name, so renaming the object in the scene changes
        // which items it accepts.
        if (System.Array.IndexOf(ddo.Vo.UseTarget, gameObject.name) >= 0)
        {
            return true;
        }
        return false;
    }

    public override void OnDrop(DragDataInfo dragDataInfo)
    {
        if (OnDropHandle != null)
        {
            OnDropHandle(dragDataInfo);
        }
    }

    /// <summary>
    /// 是否可以进行射线投射
    /// </summary>
    /// <returns></returns>
    public bool IsRaycastValid()
    {
        return RaycasetValid;
    }
}
