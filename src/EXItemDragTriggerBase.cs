/*
 * Base for drag triggers; it holds the BagItemVo that subclasses match collider names against, set
 * through SetBagItemVo.
 */
using UnityEngine;
/// <summary>
/// 道具拖拽触发器基类
/// </summary>
public class EXItemDragTriggerBase:MonoBehaviour
{
    protected BagItemVo m_BagItemVo;

    public void SetBagItemVo(BagItemVo bagItemVo)
    {
        m_BagItemVo = bagItemVo;
    }
    void OnDestroy()
    {
        m_BagItemVo = null;
    }
}
