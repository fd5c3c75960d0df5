/*
 * Integer tags passed with events; EXSetStage sends SaveUserData (0) along with ChangeStage.
 */
using UnityEngine;

public class EXExecuteTag
{
    /// <summary>
    /// 保存用户数据
    /// </summary>
	public static readonly int SaveUserData = 0;

    public static readonly int TagMaxNum = 1;
}
