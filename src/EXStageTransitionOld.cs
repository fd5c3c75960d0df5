/*
 * Stage transition that uses a 7.5 interval; each logic step only updates the camera and reports
 * true.
 */
using SXPluginSDK;
using UnityEngine;

public class EXStageTransitionOld : EXStageTransitionBase
{
    protected override void init()
    {
        base.init();
        m_Interval = 7.5f;
    }

    protected override bool transformLogic()
    {
        updateCamera();
        return true;
    }
}
