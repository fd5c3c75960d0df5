/*
 * Visual for a bag item while it is dragged: it shows the item's icon at native size. On drop it
 * raises BagItemDrop with the drop data's delete flag and destroys itself.
 */
using SunX;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 道具拖拽实体
/// </summary>
public class EXItemDragEntry : UIDragEntry
{
    public override void BeginDrag(object data)
    {
        BagItemVo vo = data as BagItemVo;
        Image img = GetComponent<Image>();
        img.sprite = SXSingleton<EXAtlasManager>.SP.GetSprite(vo.IconUrl);
        img.SetNativeSize();
    }

    public override void OnDrop(bool isDrop, DragDataInfo dragDataInfo)
    {
        EXItemDragDataObject ddo = dragDataInfo.Data as EXItemDragDataObject;
        // The drag visual is destroyed whether or not the drop landed.
        SXEventManager.SP.ExecuteEvent(EXEvent.BagItemDrop, ddo.IsDelete);

        Destroy(gameObject);
    }

    public override void ForceDestroy()
    {
        Destroy(gameObject);
    }
}
