/*
 * One level's config row, keyed by ID. LevelManager treats an empty NextID as the end of the level
 * chain.
 */
using SunX;
/// <summary>
/// 关卡Vo
/// </summary>
public class LevelVo : ITabItemWith1Key<string>
{
    public string ID;
    public string Path;
    public int Order;
    public int AnswerID;
    public string NextID;
    public int LockType;
    public string Img;

    public string GetKey1()
    {
        return ID;
    }

    /// <summary>
    /// Field-by-field copy, so changes to the current level leave the config table's row untouched.
    /// </summary>
    public LevelVo Clone()
    {
        return new LevelVo
        {
            ID = ID,
            Path = Path,
            Order = Order,
            AnswerID = AnswerID,
            NextID = NextID,
            LockType = LockType,
            Img = Img,
        };
    }
}
