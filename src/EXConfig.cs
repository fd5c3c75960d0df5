/*
 * ScriptableObject of game settings, loaded from the Resources asset named EXConfig the first time
 * SP is read.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "EscapeX/EXConfig")]
public class EXConfig:ScriptableObject
{
    static EXConfig m_instance;

    public static EXConfig SP
    {
        get
        {
            if (m_instance == null)
            {
                // Resources.Load returns null when no such asset exists, so SP stays null and the
                // next read tries again.
                m_instance = Resources.Load<EXConfig>("EXConfig");
            }
            return m_instance;
        }
    }

    public void Init()
    {
        
    }

    [SerializeField]
    EXLevelAddType m_Type;
    public EXLevelAddType Type
    {
        get { return m_Type; }
    }

    [SerializeField]
    int m_OpenLevelNum = 3;
    public int OpenLevelNum
    {
        get { return m_OpenLevelNum; }
    }

    /// <summary>
    /// Horizontal distance between stages; EXStageTransitionBase puts the camera at x = (stage - 1)
    /// times this.
    /// </summary>
    [SerializeField]
    float m_EXStageTransitionInterval = 8.55f;
    public float EXStageTransitionInterval
    {
        get { return m_EXStageTransitionInterval; }
    }
}
