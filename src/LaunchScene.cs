/*
 * Routes launch: the first run clears the first-run flag and loads Level0, and every later run
 * loads Welcome.
 */
using SunX;
using UnityEngine;

/// <summary>
/// 启动场景
/// </summary>
public class LaunchScene : MonoBehaviour
{
    private void Start()
    {
        if (SXSingleton<EXUserDataManager>.SP.IsFrist)
        {
            SXSingleton<EXUserDataManager>.SP.IsFrist = false;
            SXDirector.SP.LoadScene("Level0");
        }
        else
        {
            SXDirector.SP.LoadScene("Welcome");
        }
    }
}
