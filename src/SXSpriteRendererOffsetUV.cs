/*
 * Scrolls the renderer's main texture by moving its UV offset at a set speed per axis each frame,
 * using a material instance of its own.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Renderer))]
public class SXSpriteRendererOffsetUV : MonoBehaviour
{
    Vector2 m_UVOffset = Vector2.zero;
    [SerializeField]
    float m_SpeedX;
    [SerializeField]
    float m_SpeedY;

    Material m_Material;

    void Awake()
    {
        m_Material = GetComponent<Renderer>().material;
    }

    void OnDestroy()
    {
        // The copy belongs to this component alone.
        Destroy(m_Material);
    }

    void Update()
    {
        m_UVOffset.Set(m_UVOffset.x + Time.deltaTime * m_SpeedX, m_UVOffset.y + Time.deltaTime * m_SpeedY);
        // Wraps the offset back below 1; for example, 0.98 plus 0.5 × 0.1 gives 1.03, which
        // becomes 0.03.
        if (m_UVOffset.x > 1)
        {
            m_UVOffset.x--;
        }
        if (m_UVOffset.y > 1)
        {
            m_UVOffset.y--;
        }
        m_Material.mainTextureOffset = m_UVOffset;
    }

    public void SetSpeedX(float speed)
    {
        m_SpeedX = speed;
    }

    public void SetSpeedY(float speed)
    {
        m_SpeedY = speed;
    }

}
