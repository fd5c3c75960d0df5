/*
 * Default level command: creating or resetting a level loads the scene at the current LevelVo's
 * Path, and LoadLevel does nothing.
 */
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 关卡指令基类
/// </summary>
public class LevelBaseCommand
{
    public virtual void CreateLevel()
    {
        createLevel();
    }
    public virtual void LoadLevel()
    {
    }
    public virtual void ResetLevel()
    {
        createLevel();
    }

    /// <summary>
    /// Reads LevelManager's current level, so that level must be set before this runs.
    /// </summary>
    protected void createLevel()
    {
        LevelVo lv = LevelManager.SP.CurLevelVo;
        SXDirector.SP.LoadScene(lv.Path);
    }
}
