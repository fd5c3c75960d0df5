/*
 * Level command that creates a level by loading a fixed transition scene. LoadLevel then loads the
 * current level's own scene through the base createLevel.
 */
using SunX;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// 关卡指令 过渡场景
/// </summary>
public class LevelTransitionSceneCommand : LevelBaseCommand
{
    string m_SceneName;

    public LevelTransitionSceneCommand(string sceneName)
    {
        m_SceneName = sceneName;
    }

    public override void CreateLevel()
    {
        SXDirector.SP.LoadScene(m_SceneName);
    }

    public override void LoadLevel()
    {
        createLevel();
    }
}
