/*
 * Represents one inventory slot. Init binds a config record, sets the atlas icon and starts the
 * count at 1. StartDrag builds the floating drag visual from the item's CustomPrefab or the
 * default DragItem resource and parents it to the shared drag layer. It returns the config wrapped
 * in a DragDataInfo and raises BagDragItem with this slot so the bag can lower its pile.
 */
using SunX;
using UnityEngine;
using UnityEngine.UI;

public class BagItem : MonoBehaviour, IDrag
{
    private static readonly string DragItemPrefabPath = "DragItem";

    [SerializeField] private Image m_Image = null;
    [SerializeField] private Text m_NumTxt = null;

    private BagItemVo m_Vo = null;
    private int m_PileNum = 0;
    private int m_State;

    public void Init(BagItemVo vo)
    {
        this.m_Vo = vo;
        this.m_Image.sprite = SXSingleton<EXAtlasManager>.SP.GetSprite(this.m_Vo.IconUrl);
        this.PileNum = 1;
    }

    public int State
    {
        get { return m_State; }
        set { m_State = value; }
    }

    public int PileNum
    {
        get { return m_PileNum; }
        set
        {
            this.m_PileNum = value;
            if (this.m_PileNum < 0) this.m_PileNum = 0;
            if (this.m_PileNum <= 1)
            {
                this.m_NumTxt.gameObject.SetActive(false);
            }
            else
            {
                this.m_NumTxt.gameObject.SetActive(true);
                this.m_NumTxt.text = this.m_PileNum + "";
            }
        }
    }

    public int ID
    {
        // Valid only after Init, which sets m_Vo.
        get { return this.m_Vo.ID; }
    }

    public void Destroy()
    {
        Destroy(this.gameObject);
    }

    public DragDataInfo StartDrag()
    {
        // Loads CustomPrefab when it is set, otherwise the default DragItem prefab.
        DragEntryComponent go = Instantiate(Resources.Load<EXItemDragEntry>(string.IsNullOrEmpty(m_Vo.CustomPrefab) ? DragItemPrefabPath : m_Vo.CustomPrefab));
        go.BeginDrag(m_Vo);
        go.transform.SetParent(EXHelpUtils.ItemDragLayer, false);
        EXItemDragTriggerBase trigger = go.GetComponent<EXItemDragTriggerBase>();
        if (trigger != null)
        {
            trigger.SetBagItemVo(m_Vo);
        }

        DragDataInfo info = new DragDataInfo();
        info.DragEntry = go;
        EXItemDragDataObject obj = new EXItemDragDataObject();
        obj.Vo = m_Vo;
        info.Data = obj;

        // Raised after the drag data is built; BagPanelCtrl's listener lowers this slot's pile and
        // records it as the dragged item.
        SXEventManager.SP.ExecuteEvent(EXEvent.BagDragItem, this);

        return info;
    }
}
