/// <summary>
/// A level that has no entry counts as locked, so only states 1 and 2 are ever stored.
/// </summary>
public class UserLevelData
{
    public string ID;

    /// <summary>
    /// 1 表示已解锁 2 表示已经通关
    /// </summary>
    public int Type; 

    /// <summary>
    /// 该关卡是否已经使用过教程
    /// </summary>
    public bool IsTip;

    /// <summary>
    /// 该关卡是否已经使用过答案
    /// </summary>
    public bool IsAnswer;

    public UserLevelData Clone()
    {
        // Copies field by field; any new field must be added here too, or copies will lose it.
        return new UserLevelData { ID = ID, Type = Type,IsTip = IsTip,IsAnswer = IsAnswer};
    }
}
