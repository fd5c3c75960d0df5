/*
 * Abstract base for stage-select items. It defines the lock and selection codes, holds the shared
 * state fields and a selection callback, and leaves drawing to subclasses.
 */
using System;
using UnityEngine;

public abstract class StageItem : MonoBehaviour
{
    /// <summary>
    ///已解锁选中
    /// </summary>
    public const int LockType_None = 1;
    /// <summary>
    /// 未解锁
    /// </summary>
    public const int LockType_Lock = 0;
    /// <summary>
    /// 已通关
    /// </summary>
    public const int LockType_Pass = 2;

    /// <summary>
    /// 未选中
    /// </summary>
    public const int SelectType_NotSelected = 0;
    /// <summary>
    /// 选中
    /// </summary>
    public const int SelectType_Selected = 1;

    /// <summary>
    /// Holds one of the LockType constants, which match UserLevelData.Type: 0 locked, 1 unlocked, 2
    /// passed.
    /// </summary>
    protected int m_lockType;
    protected int m_selectType;

    protected string m_levelID;

    [HideInInspector]
    public Action<StageItem> OnSelectedHanld;

    public abstract void InitData(string levelID, int lockType);

    public abstract int LockType { set; get; }
    public abstract int SelectType { set; get; }

    public abstract string LevelID { get; }
}
