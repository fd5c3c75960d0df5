/*
 * Sets the image of one achievement entry from a Resources path; a null or empty path clears the
 * sprite instead of loading one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AchievementItem : MonoBehaviour
{
    [SerializeField]
    Image m_Img;
    [SerializeField]
    GameObject m_Pic;
    [SerializeField]
    GameObject m_None;

    public void SetAchievementImage(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            m_Img.sprite = null;
            return;
        }
        m_Img.sprite = Resources.Load<Sprite>(path);
    }
}
