/*
 * Shows a paged list of answer hints for the current level. On each show it loads the answer group
 * keyed by the current level's AnswerID, then updatePageBtn clamps the page index and toggles the
 * arrow buttons before updateTip reads the entry at that index. Previous and next clicks shift
 * m_page and rerun the same pair in that order, so the clamp always runs before the list lookup.
 * The box pops in with a 0.3 second OutBack scale tween.
 */
using UnityEngine;
using DG.Tweening;
using SunX;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// AnswerPanel的UI逻辑类
/// </summary>
public class AnswerPanelCtrl : SXUICtrlTemplate<AnswerPanel>
{
    /// <summary>
    /// Reset only in created, so reopening the panel keeps the last page, clamped against the newly
    /// loaded list.
    /// </summary>
    private int m_page = 0;
    private List<AnswerVo> m_Lists = null;

    public AnswerPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();

        m_page = 0;

        m_view.NextBtn.onClick.AddListener(onClickNextBtn);
        m_view.PreBtn.onClick.AddListener(onClickPreBtn);
    }

    protected override void showed()
    {
        base.showed();

        LevelVo vo = SXSingleton<LevelManager>.SP.CurLevelVo;
        m_Lists = SXSingleton<AnswerVoCfgMgr>.SP.GetGroup(vo.AnswerID);
        updatePageBtn();
        updateTip();
        m_view.Box.localScale = Vector3.zero;
        m_view.Box.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).Play();
    }

    protected override void destoryed()
    {
        base.destoryed();
        m_Lists = null;
    }

    private void onClickPreBtn()
    {
        m_page--;
        updatePageBtn();
        updateTip();
    }

    private void onClickNextBtn()
    {
        m_page++;
        updatePageBtn();
        updateTip();
    }

    void updatePageBtn()
    {
        // Example: with 3 entries the valid pages are 0 to 2; page 0 shows only Next, page 2 only
        // Prev, page 1 both. A list of 0 or 1 entries hides both buttons and forces page 0.
        int len = m_Lists.Count;
        if (len <= 1)
        {
            m_page = 0;
            m_view.NextBtn.gameObject.SetActive(false);
            m_view.PreBtn.gameObject.SetActive(false);
            return;
        }

        if (m_page <= 0)
        {
            m_page = 0;
            m_view.NextBtn.gameObject.SetActive(true);
            m_view.PreBtn.gameObject.SetActive(false);
        }
        else if (m_page >= len - 1)
        {
            m_page = len - 1;
            m_view.NextBtn.gameObject.SetActive(false);
            m_view.PreBtn.gameObject.SetActive(true);
        }
        else
        {
            m_view.NextBtn.gameObject.SetActive(true);
            m_view.PreBtn.gameObject.SetActive(true);
        }
    }

    void updateTip()
    {
        // Relies on updatePageBtn having already clamped m_page into range.
        AnswerVo vo = m_Lists[m_page];
        m_view.TipImg.sprite = Resources.Load<Sprite>(vo.TipImg);
        m_view.TipText.text = vo.GetLang(EXHelpUtils.SystemLanguage);
    }

}
