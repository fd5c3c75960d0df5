using DG.Tweening;
using SolsaVia;

/// <summary>
/// 教学界面
/// </summary>
public class GuidePanel : SXUIBaseView
{
}
