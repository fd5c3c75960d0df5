using SunX;
/// <summary>
/// 提示词配置管理
/// </summary>
public class TipVoCfgMgr : CCfg1KeyMgrTemplate<TipVoCfgMgr, int, TipVo>
{
}
