/*
 * Wraps a scheduler timer that sends the configured event name to the PlayMaker FSM on the same
 * GameObject when it fires. Start, pause and resume are exposed as public calls.
 */
using SunX;
using UnityEngine;
using UnityEngine.UI;

public class ShceduleTime : MonoBehaviour
{
    private PlayMakerFSM fsm;
    public string eventName;
    void Start()
    {
        fsm = GetComponent<PlayMakerFSM>();
    }


    public float delay = 20f;
    /// <summary>
    /// 放松时间开始
    /// </summary>
    public void StartShcedule()
    {
        SXSchedule.SP.AddScheduleTimer(Handler, this, 0, delay, 1, 1000, false);
    }

    /// <summary>
    /// 暂停时间开始
    /// </summary>
    public void PauseShcedule()
    {
        SXSchedule.SP.PauseShcedule(Handler, this);
    }

    /// <summary>
    /// 恢复时间
    /// </summary>
    public void ResumeShcedule()
    {
        SXSchedule.SP.ResumeShcedule(Handler,this);
    }

    void Handler(float dlt)
    {
        // If the object has no FSM, the timer still fires but nothing is sent.
        if (fsm != null)
        {
            fsm.SendEvent(eventName);
        }
    }

}
