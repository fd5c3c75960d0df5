/*
 * Popup that announces a picked-up item. The item arrives as the panel's user data, is shown with
 * a sound and a pop-in tween, and the data is then cleared. The button raises BagAddItem, which
 * makes the bag take the head of its pickup queue, and then hides this panel.
 */
using DG.Tweening;
using SunX;

public class BagItemPanelCtrl : SXUICtrlTemplate<BagItemPanel>
{
    private BagItemVo itemVo
    {
        get
        {
            return m_userData as BagItemVo;
        }
    }

    public BagItemPanelCtrl(SXUIVo vo) : base(vo)
    {

    }

    protected override void created()
    {
        base.created();
        m_view.okBtn.onClick.AddListener(onClickBtn);
    }

    protected override void showed()
    {
        base.showed();
        SXAudioManager.SP.PlaySound(m_view.audioClip, false);
        m_view.itemImg.sprite = SXSingleton<EXAtlasManager>.SP.GetSprite(itemVo.IconUrl);
        m_view.box.localScale = UnityEngine.Vector3.zero;
        m_view.box.DOScale(UnityEngine.Vector3.one, 0.3f).SetEase(DG.Tweening.Ease.OutBack).Play();
        m_userData = null;
    }

    void onClickBtn()
    {
        SXEventManager.SP.ExecuteEvent(EXEvent.BagAddItem);
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, EXUIConfig.BagItemPanel);
    }

}
