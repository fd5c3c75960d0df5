/// <summary>
/// 舞台切换，默认类
/// </summary>
public class EXStageTransitionDefault : EXStageTransitionBase
{
    /// <summary>
    /// Moves the camera at once, so the base can update the arrows right away.
    /// </summary>
    protected override bool transformLogic()
    {
        updateCamera();
        return true;
    }
}
