using DG.Tweening;
using SunX;

/// <summary>
/// 教学界面
/// </summary>
public class GuidePanel : SXUIBaseView
{
}
