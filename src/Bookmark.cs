/*
 * Level bookmark in the stage-select list that greys out and ignores clicks when locked, and
 * reports clicks on usable levels through the inherited selection callback. InitData stores the
 * level ID and lock type and applies both visual states directly. It then shows the TGYZ image
 * when the saved data for the level has the pass type. The LockType and SelectType setters reapply
 * visuals only when the value actually changes.
 */
using System;
using DG.Tweening;
using SunX;
using UnityEngine;
using UnityEngine.UI;

public class Bookmark : StageItem
{
    [SerializeField]
    private Image m_Image = null;
    [SerializeField]
    private SXEventTriggerListener m_Listener = null;

    private SXImageGray m_ImageGray = null;

    public Image TGYZ;

    /// <summary>
    /// Looked up on the image on first use and cached, so the SXImageGray component must sit on
    /// m_Image.
    /// </summary>
    private SXImageGray ImageGray
    {
        get
        {
            if (m_ImageGray == null)
            {
                m_ImageGray = m_Image.GetComponent<SXImageGray>();
            }
            return m_ImageGray;
        }
    }

    private void Start()
    {
        m_Listener.OnClick += onClickItem;
    }

    public override void InitData(string levelID, int lockType)
    {
        // The fields are set directly rather than through the setters, so the visuals are applied
        // even when the new values equal the current ones.
        m_levelID = levelID;
        m_lockType = lockType;
        updateLock();
        updateSelected();

        var levelData = SXSingleton<EXUserDataManager>.SP.GetLevelData(m_levelID);

        if (levelData != null)
        {
            if (levelData.Type == LockType_Pass)
            {
                TGYZ.enabled = true;
            }
        }
    }

    private void onClickItem(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Clicks are dropped for the lock type and for types 11 and 12; every other type forwards
        // this bookmark to the selection handler.
        if (m_lockType == LockType_Lock || 11 == m_lockType || 12 == m_lockType)
        {
            return;
        }
        if (OnSelectedHanld != null) OnSelectedHanld(this);
    }

    public override string LevelID
    {
        get
        {
            return m_levelID;
        }
    }
    public override int LockType
    {
        get
        {
            return m_lockType;
        }
        set
        {
            if (m_lockType == value) return;
            m_lockType = value;
            updateLock();
        }
    }
    public override int SelectType
    {
        get
        {
            return m_selectType;
        }
        set
        {
            if (m_selectType == value) return;
            m_selectType = value;
            updateSelected();
        }
    }

    private void updateLock()
    {
        switch (m_lockType)
        {
            // Turning off raycasts stops the listener from receiving clicks at all while the image
            // is grey.
            case LockType_Lock:
                // Id==0为锁住关卡
                m_Image.raycastTarget = false;
                ImageGray.IsGray = true;
                break;
            default:
                m_Image.raycastTarget = true;
                ImageGray.IsGray = false;
                break;
        }
    }

    private void updateSelected()
    {
        switch (m_selectType)
        {
            case SelectType_NotSelected:
                // 解除选中 原态.
                m_Image.transform.DOLocalMoveX(0, 0.2f);
                break;
            case SelectType_Selected:
                //Id==1为被选中关卡
                m_Image.transform.DOLocalMoveX(0, 0.2f);
                break;
        }
    }

}
