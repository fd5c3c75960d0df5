/*
 * Displays the current level number once on Start, as the zero-based Order plus one.
 */
using SunX;
using UnityEngine;
using UnityEngine.UI;

public class GameUILevelTxt : MonoBehaviour
{
    [SerializeField]
    private Text m_LevelText = null;

    void Start()
    {
        m_LevelText.text = (SXSingleton<LevelManager>.SP.CurLevelVo.Order + 1) + "";
    }
}
