/*
 * Plays an enter animation when a dragged item's trigger colliders start touching this object, and
 * an exit animation when the last one leaves. Only colliders named in the item's Triggers list
 * count.
 */
using UnityEngine;
/// <summary>
/// Animator模式道具触发器
/// </summary>
public class EXItemDragTriggerAnimate : EXItemDragTriggerBase
{
    [SerializeField]//不可直接调用外部
    string EnterAnimateName;
    [SerializeField]//不可直接调用外部
    string ExitAnimateName;

    Animator m_Animator;
    /// <summary>
    /// Number of matching colliders now overlapping. The enter clip plays on the step from 0 to 1
    /// and the exit clip on 1 to 0, so two overlapping triggers play enter only once.
    /// </summary>
    int m_Count;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (System.Array.IndexOf(m_BagItemVo.Triggers, collision.name) >= 0)//当前进入的是自己的触发器
        {
            if (m_Count == 0)
            {
                animator.Play(EnterAnimateName);
            }
            m_Count++;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (System.Array.IndexOf(m_BagItemVo.Triggers, collision.name) >= 0)//当前离开的是自己的触发器
        {
            m_Count--;
            if (m_Count == 0)
            {
                animator.Play(ExitAnimateName);
            }
        }
    }

    /// <summary>
    /// Looked up once on first use and cached.
    /// </summary>
    Animator animator
    {
        get
        {
            if (m_Animator == null)
            {
                m_Animator = GetComponent<Animator>();
            }
            return m_Animator;
        }
    }
}
