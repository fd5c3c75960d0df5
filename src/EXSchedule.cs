/*
 * Repeating timer action. On entry it registers onLoop with SXSchedule using Interval, Delay and
 * the Pasued flag, and records itself in the owner's EXScheduleCom under ID, where EXSchedulePause
 * and EXScheduleResume find it. Each tick sends Event to this FSM.
 */
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;

/// <summary>
/// 给物体增加定时器
/// </summary>
[ActionCategory("EscapeXSchedule")]
public class EXSchedule : FsmStateAction, IEXSchedule
{
    //index
    public FsmInt ID = 0;
    //时间间隔
    public FsmFloat Interval = 0f;
    //延迟
    public FsmFloat Delay = 0f;
    //是否已暂停
    public FsmBool Pasued = false;
    //退出时移除
    public FsmBool ExitRemove = true;
    //事件
    public FsmEvent Event;

    private EXScheduleCom m_EXScheduleCom;

    public override void OnEnter()
    {
        if (m_EXScheduleCom == null)
        {
            m_EXScheduleCom = Fsm.GameObject.GetComponent<EXScheduleCom>();
            if (!m_EXScheduleCom)
            {
                m_EXScheduleCom = Fsm.GameObject.AddComponent<EXScheduleCom>();
            }
        }
        SXSchedule.SP.AddScheduleTimer(onLoop, this, Interval.Value, Delay.Value, -1, 1000, Pasued.Value);
        m_EXScheduleCom.Schedule(ID.Value, this);
        Finish();
    }

    public override void OnExit()
    {
        if (ExitRemove.Value)
        {
            // With ExitRemove false, the timer keeps running after the state exits and still sends
            // Event. It stops once EXScheduleCom destroys its entries in OnDestroy.
            Destroy();
            m_EXScheduleCom.RemoveSchedule(ID.Value);
        }
    }

    public void Pause()
    {
        SXSchedule.SP.PauseShcedule(onLoop, this);
    }

    public void Resume()
    {
        SXSchedule.SP.ResumeShcedule(onLoop, this);
    }

    public void Destroy()
    {
        SXSchedule.SP.RemoveSchedule(onLoop, this);
    }

    private void onLoop(float dlt)
    {
        Fsm.Event(Event);
    }
}
