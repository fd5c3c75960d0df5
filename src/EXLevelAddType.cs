/// <summary>
/// 通关后解锁新关卡的方式
/// </summary>
public enum EXLevelAddType
{
    // 解锁当前关卡的下一关
    NextLevel,
    // 解锁表中第一个未解锁的关卡
    FixedNum,
}
