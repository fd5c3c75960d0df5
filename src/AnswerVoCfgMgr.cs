using SunX;
/// <summary>
/// 答案配置管理器
/// </summary>
public class AnswerVoCfgMgr : CCfg1GroupMgrTemplate<AnswerVoCfgMgr, int, AnswerVo>
{
}
