/*
 * Pauses the game while the guide is shown by setting Time.timeScale to 0, and restores 1 on hide
 * or destroy.
 */
using SunX;
using UnityEngine;

public class GuidePanelCtrl : SXUICtrlTemplate<GuidePanel>
{
    public GuidePanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void showed()
    {
        base.showed();
        Time.timeScale = 0;
    }

    protected override void hided()
    {
        Time.timeScale = 1;
        base.hided();
    }

    protected override void destoryed()
    {
        Time.timeScale = 1;
        base.destoryed();
    }

}
