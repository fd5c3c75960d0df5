/*
 * Holds one achievement config row, keyed in its table by ID.
 */
using SunX;
using UnityEngine;

public class AchievementVo : ITabItemWith1Key<int>
{
    public int ID;
    public string Path;
    public string Level;
    #region ICfgItem


    public int GetKey1()
    {
        return ID;
    }

    #endregion
}
