/*
 * Stage-select button that shows a level number. It keeps the lock and selection state from
 * StageItem, colours the number by that state and toggles a highlight image for selection. Clicks
 * on unlocked items are reported through OnSelectedHanld, and the setters redraw only when the
 * value changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class NumStageItem : StageItem, IPointerClickHandler
{
    [SerializeField]
    private Text m_NumTxt;
    [SerializeField]
    private Image m_SelectedImg;

    [SerializeField]
    private Color m_NormaledColor;
    [SerializeField]
    private Color m_SelectedColor;
    [SerializeField]
    private Color m_DisableColor;

    void Start()
    {

    }

    public override void InitData(string levelID, int lockType)
    {
        m_levelID = levelID;
        m_lockType = lockType;

        // updateLock runs last, so a locked item ends with the disabled colour and no highlight
        // even if its select type says selected.
        updateSelected();
        updateLock();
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
        set
        {
            if (m_lockType == value)
            {
                return;
            }

            m_lockType = value;
            updateLock();
        }
        get { return m_lockType; }
    }

    public override int SelectType
    {
        get { return m_selectType; }
        set
        {
            if (m_selectType == value)
            {
                return;
            }

            m_selectType = value;
            updateSelected();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Locked items swallow clicks, while unlocked and passed ones notify the listener if one
        // is set.
        if(m_lockType == LockType_Lock)
        {
            return;
        }

        if (OnSelectedHanld != null)
        {
            OnSelectedHanld(this);
        }
    }

    void updateLock()
    {
        switch (m_lockType)
        {
            case LockType_Lock:
                m_NumTxt.color = m_DisableColor;
                break;
            default:
                m_NumTxt.color = m_NormaledColor;
                break;
        }

        // A lock change hides the selection highlight; an unlocked item then shows its select type
        // again.
        m_SelectedImg.enabled = false;
        if (m_lockType != LockType_Lock)
        {
            // For a passed item that is selected, the text first gets the normal colour, then
            // updateSelected switches it to the selected colour and shows the highlight.
            updateSelected();
        }
    }

    void updateSelected()
    {
        // Select values other than the two constants change nothing.
        switch (m_selectType)
        {
            case SelectType_NotSelected:
                m_NumTxt.color = m_NormaledColor;
                m_SelectedImg.enabled = false;
                break;
            case SelectType_Selected:
                m_NumTxt.color = m_SelectedColor;
                m_SelectedImg.enabled = true;
                break;
        }
    }
}
