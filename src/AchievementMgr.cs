/*
 * Holds at most one pending achievement. The Achievement event records a template ID not yet
 * earned and looks up its config, and GetAchievementVo hands that entry out once. Init must run
 * before any such event is raised.
 */
using SunX;
using UnityEngine.EventSystems;

public class AchievementMgr : SXSingleton<AchievementMgr>
{
    private AchievementVo m_CurAchievementVo;

    public void Init()
    {
        SXEventManager.SP.AddEvent(EXEvent.Achievement, onAchievement, this);
    }

    public void ResetAchievementVo()
    {
        m_CurAchievementVo = null;
    }

    private void onAchievement(string tag, params object[] args)
    {
        int templateId = (int)args[0];
        if (SXSingleton<EXUserDataManager>.SP.IsAchievement(templateId))
        {
            return;
        }
        SXSingleton<EXUserDataManager>.SP.SetAchievement(templateId);
        m_CurAchievementVo = SXSingleton<AchievementVoCfgMgr>.SP.GetConfig(templateId);
    }

    public AchievementVo GetAchievementVo()
    {
        // Reading clears the slot, so a second call returns null until another new achievement
        // arrives.
        AchievementVo vo = m_CurAchievementVo;
        m_CurAchievementVo = null;
        return vo;
    }
}
