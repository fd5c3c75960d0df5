/*
 * Keeps the bag's slots keyed by item ID and passes pickups through a queue one at a time. A
 * PickUpItem event clones the config and enqueues it; if no popup is showing, a coroutine waits
 * one frame and shows BagItemPanel for the queue head. Confirming raises BagAddItem, which
 * dequeues the head into a new or stacked slot, may enqueue a combined product, and restarts the
 * check, so popups appear one after another until the queue empties. Dragging lowers a slot's
 * pile, and the drop event either completes the removal or restores the copy.
 */
using SunX;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BagPanel的UI逻辑类
/// </summary>
public class BagPanelCtrl : SXUICtrlTemplate<BagPanel>
{
    /// <summary>
    /// One slot per item ID; stacked copies raise PileNum instead of adding entries.
    /// </summary>
    private Dictionary<int, BagItem> m_Items = null;
    /// <summary>
    /// The head stays queued while its popup is shown, since showItemPanel only peeks; onBagAddItem
    /// removes it.
    /// </summary>
    private Queue<BagItemVo> m_queue = null;
    private BagItem m_DragItem = null;
    /// <summary>
    /// True from the moment a popup is requested until showItemPanel finds the queue empty; while
    /// it is true, new pickups are only enqueued.
    /// </summary>
    private bool m_IsShowing;
    private bool m_IsBagBan;

    public BagPanelCtrl(SXUIVo vo) : base(vo)
    {
        SXEventManager.SP.AddEvent(EXEvent.PickUpItem, onPickUpItem, this);
        SXEventManager.SP.AddEvent(EXEvent.DeleteItem, onDeleteItem, this);
        SXEventManager.SP.AddEvent(EXEvent.BagAddItem, onBagAddItem, this);
        SXEventManager.SP.AddEvent(EXEvent.BagDragItem, onBagDragItem, this);
        SXEventManager.SP.AddEvent(EXEvent.BagItemDrop, onBagItemDrop, this);
        SXEventManager.SP.AddEvent(EXEvent.GameBagBan, onGameBagBan, this);
        m_Items = new Dictionary<int, BagItem>(16);
        m_queue = new Queue<BagItemVo>(8);
    }

    protected override void destoryed()
    {
        m_DragItem = null;
        m_IsShowing = false;
        m_Items.Clear();
        m_queue.Clear();
    }

    void onPickUpItem(string tag, params object[] args)
    {
        int itemID = (int)args[0];
        BagItemVo vo = SXSingleton<BagItemVoCfgMgr>.SP.GetConfig(itemID).Clone();

        m_queue.Enqueue(vo);

        if (m_IsShowing)
        {
            return;
        }

        m_view.StartCoroutine(checkItemQueue());
    }

    void onBagAddItem(string tag, params object[] args)
    {
        if (m_queue.Count == 0)
        {
            return;
        }

        BagItemVo vo = m_queue.Dequeue();

        BagItem item;
        if (m_Items.TryGetValue(vo.ID, out item))
        {
            // Example: with NumPile 3 and a pile of 3, 3 + 1 exceeds 3, so the dequeued copy is
            // not added and the pile stays at 3.
            if (vo.IsPile && item.PileNum + 1 <= vo.NumPile)
            {
                item.PileNum++;
            }
        }
        else
        {
            BagItem newitem = UnityEngine.Object.Instantiate(m_view.BagItemPrefab, m_view.ScrollView.content, false);
            newitem.Init(vo);
            // New slots take on the current ban state at once.
            banItem(newitem);
            m_Items.Add(vo.ID, newitem);
        }

        // Checked after the slot is updated, so the new copy counts toward the recipe.
        if (vo.IsCanCombine)
        {
            combineItem(vo);
        }

        // Shows the next popup, or clears m_IsShowing once the queue is empty.
        m_view.StartCoroutine(checkItemQueue());
    }

    void onDeleteItem(string tag, params object[] args)
    {
        int itemID = (int)args[0];

        BagItem item;
        if (m_Items.TryGetValue(itemID, out item))
        {
            // args[1] true removes the whole stack; false removes one copy. For the dragged slot
            // the copy was already taken off in onBagDragItem, so only the drag reference is
            // dropped.
            if ((bool)args[1])
            {
                item.PileNum = 0;
                if (item == m_DragItem)
                {
                    m_DragItem = null;
                }
            }
            else
            {
                if (item == m_DragItem)
                {
                    m_DragItem = null;
                }
                else
                {
                    item.PileNum--;
                }
            }

            // Destroys the slot only if its pile has reached 0.
            deleteItem(item);
        }
    }

    void deleteItem(BagItem bagItem)
    {
        if (bagItem == null)
        {
            return;
        }

        if (bagItem.PileNum == 0)
        {
            bagItem.Destroy();
            m_Items.Remove(bagItem.ID);
        }
    }

    void onBagDragItem(string tag, params object[] args)
    {
        m_DragItem = args[0] as BagItem;
        // The dragged copy leaves the pile at once; at 0 the slot is hidden rather than destroyed,
        // so a failed drop can restore it.
        m_DragItem.PileNum--;
        m_DragItem.State = 1;
        if (m_DragItem.PileNum == 0)
        {
            m_DragItem.gameObject.SetActive(false);
        }
    }

    void onBagItemDrop(string tag, params object[] args)
    {
        // True means the drop used the item, and the slot is removed only if its pile is 0; false
        // puts the copy back and reactivates the slot.
        if ((bool)args[0])
        {
            deleteItem(m_DragItem);
        }
        else
        {
            if (m_DragItem != null)
            {
                m_DragItem.PileNum++;
                m_DragItem.gameObject.SetActive(true);
                m_DragItem.State = 0;
            }
        }
        // Cleared in both cases so a later DeleteItem no longer treats this slot as dragged.
        m_DragItem = null;

    }

    void onGameBagBan(string tag, params object[] args)
    {
        // True bans the bag until false is sent again.
        m_IsBagBan = (bool)args[0];
        foreach (BagItem item in m_Items.Values)
        {
            banItem(item);
        }
    }

    void banItem(BagItem item)
    {
        // A banned slot still shows, but takes no pointer, so no drag starts from it.
        foreach (Graphic graphic in item.GetComponentsInChildren<Graphic>(true))
        {
            graphic.raycastTarget = !m_IsBagBan;
        }
    }

    System.Collections.IEnumerator checkItemQueue()
    {
        // Defers the popup by one frame from the event that triggered it.
        yield return null;
        showItemPanel();
    }

    void showItemPanel()
    {
        if (m_queue.Count > 0)
        {
            m_IsShowing = true;
            // Passes the head without removing it; onBagAddItem dequeues the same item.
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIUserData, EXUIConfig.BagItemPanel, m_queue.Peek());
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.BagItemPanel);
        }
        else
        {
            m_IsShowing = false;
        }
    }

    void combineItem(BagItemVo bagItemVo)
    {
        BagItemCombineVo vo = SXSingleton<BagItemCombineVoCfgMgr>.SP.GetConfig(bagItemVo.CombineItemID);
        BagItem item;
        // Every ingredient is checked before any is consumed, so a partial recipe leaves the bag
        // untouched. Example: Items {5,7} with ItemNums {1,2} needs slot 5 with a pile of at least
        // 1 and slot 7 with a pile of at least 2.
        for (int i = vo.Items.Length - 1; i >= 0; i--)
        {
            if (!m_Items.TryGetValue(vo.Items[i], out item))
            {
                return;
            }
            else
            {
                if (item.PileNum < vo.ItemNums[i])
                {
                    return;
                }
            }
        }

        for (int i = vo.Items.Length - 1; i >= 0; i--)
        {
            item = m_Items[vo.Items[i]];
            // Slots brought to 0 are destroyed; the others keep the remainder.
            item.PileNum -= vo.ItemNums[i];

            if (item.PileNum == 0)
            {
                item.Destroy();
                m_Items.Remove(vo.Items[i]);
            }
        }

        BagItemVo newBag = SXSingleton<BagItemVoCfgMgr>.SP.GetConfig(vo.ItemID).Clone();
        // The product goes through the same queue, so it gets its own popup before it enters the
        // bag.
        m_queue.Enqueue(newBag);
    }

}
