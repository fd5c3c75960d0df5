using SunX;
using UnityEngine;
/// <summary>
/// 关卡管理器
/// </summary>
public class LevelManager : SXSingleton<LevelManager>
{
    public delegate void LevelOverHandle();

    /// <summary>
    /// 关卡结束行为
    /// </summary>
    public event LevelOverHandle LevelOverAction;

    LevelBaseCommand m_Command;

    /// <summary>
    /// 无需配置文件
    /// </summary>
    bool m_ImmediateCreate;

    LevelVo m_CurLevelVo;

    /// <summary>
    /// Must run before any level call. A null command falls back to the default one.
    /// </summary>
    public void Init(LevelBaseCommand command = null)
    {
        //可内部配置 无需配置文件
        m_ImmediateCreate = false;

        if (command == null) command = new LevelBaseCommand();
        m_Command = command;
        SXEventManager.SP.AddEvent(EXEvent.LevelWin, onLevelWin, this);//通关时记录下一次关卡
    }

    /// <summary>
    /// 创建关卡
    /// </summary>
    public void CreateLevel(string levelID)
    {
        // Works on a copy, so edits to the current level leave the config table untouched.
        m_CurLevelVo = LevelVoCfgMgr.SP.GetConfig(levelID).Clone();
        m_Command.CreateLevel();
    }

    /// <summary>
    /// 延迟加载  GameOver() EXPlayerManager.cs
    /// </summary>
    public void LoadLevel()
    {
        m_Command.LoadLevel();
    }

    /// <summary>
    /// 只载入关卡
    /// </summary>
    public void NextLevel()
    {
        // A null or empty NextID ends the sequence. LevelOverAction fires instead of loading a
        // level, and nothing happens if it has no subscribers.
        if (string.IsNullOrEmpty(m_CurLevelVo.NextID))
        {
            if (LevelOverAction != null)
            {
                LevelOverAction();
            }
            return;
        }
        CreateLevel(m_CurLevelVo.NextID);
    }

    /// <summary>
    /// 重置关卡
    /// </summary>
    public void ResetLevel()
    {
        m_Command.ResetLevel();
    }

    /// <summary>
    /// 返回关卡场景
    /// </summary>
    public void BackLevelScene()
    {
        // Loads the fixed StageScene regardless of the command in use.
        SXDirector.SP.LoadScene("StageScene");
    }

    /// <summary>
    /// 当前关卡Vo
    /// </summary>
    public LevelVo CurLevelVo
    {
        get { return m_CurLevelVo; }
    }

    /// <summary>
    /// 通关时记录下一次关卡
    /// </summary>
    /// <param name="tag"></param>
    /// <param name="args"></param>
    void onLevelWin(string tag, params object[] args)
    {
        // Skipped when levels are created without config, because there is no config progress to
        // record.
        if (m_ImmediateCreate) return;
        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataType(m_CurLevelVo.ID);
    }

}
