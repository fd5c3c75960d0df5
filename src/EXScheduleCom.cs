using UnityEngine;
using System.Collections.Generic;
using SunX;

/// <summary>
/// 关卡定时器
/// 物体销毁时销毁
/// 关卡事件
/// 从关卡开始到关卡结束
/// </summary>
public class EXScheduleCom : MonoBehaviour
{
	//容器
	private Dictionary<int, IEXSchedule> m_Maps = new Dictionary<int, IEXSchedule>();

    /// <summary>
    /// Destroying the object ends every timer it registered, so none of them fires on an FSM that
    /// is gone.
    /// </summary>
    void OnDestroy()
    {
		foreach(KeyValuePair<int, IEXSchedule> pairValue in m_Maps)
		{
			pairValue.Value.Destroy();
		}
        m_Maps.Clear();
    }

    /// <summary>
    /// 注册定时器
    /// </summary>
	/// <param name="id"></param>
	/// <param name="schedule"></param>
	public void Schedule(int ID, IEXSchedule schedule)
	{
		// A registered ID is taken over by the new schedule.
		m_Maps[ID] = schedule;
	}

	/// <summary>
	/// 移除定时器
	/// </summary>
	/// <param name="id"></param>
	public void RemoveSchedule(int ID)
	{
		// Only forgets the entry; the timer itself has to be stopped by the caller.
		m_Maps.Remove(ID);
	}

	/// <summary>
	/// 暂停定时器
	/// </summary>
	/// <param name="id"></param>
	public void Pause(int ID)
	{
		IEXSchedule schedule;
		// An unknown ID is ignored.
		if(m_Maps.TryGetValue(ID, out schedule))
		{
			schedule.Pause();
		}
	}

	/// <summary>
	/// 恢复定时器
	/// </summary>
	/// <param name="id"></param>
	public void Resume(int ID)
	{
		IEXSchedule schedule;
		if(m_Maps.TryGetValue(ID, out schedule))
		{
			schedule.Resume();
		}
	}


}
