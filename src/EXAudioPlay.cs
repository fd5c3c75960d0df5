/*
 * PlayMaker action that finds or adds an EXAudioCtrl on the FSM's GameObject. It asks that
 * component to play a clip with an optional delay and loop, then finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// EX的简易声音播放API
/// </summary>
[ActionCategory("EscapeX")]
public class EXAudioPlay : FsmStateAction
{
    [ObjectType(typeof(AudioClip))]
    public FsmObject audioClip;
    public FsmBool isLoop;
    public FsmFloat delayTime;
    public FsmBool stopOnExit;

    EXAudioCtrl m_EXAudioCtrl;

    public override void OnEnter()
    {
        if(m_EXAudioCtrl==null)
        {
            m_EXAudioCtrl = Fsm.GameObject.GetComponent<EXAudioCtrl>();
            if (!m_EXAudioCtrl)
            {
                m_EXAudioCtrl = Fsm.GameObject.AddComponent<EXAudioCtrl>();
            }
        }
        m_EXAudioCtrl.PlaySoundFSMAction(audioClip.Value as AudioClip,delayTime.Value,isLoop.Value);
        Finish();
    }

    public override void OnExit()
    {
        // Only loops are stopped on exit, and only when stopOnExit is set; one-shot clips play
        // out.
        if (isLoop.Value && stopOnExit.Value)
        {
            m_EXAudioCtrl.StopLoopSound(audioClip.Value as AudioClip);
        }
    }
}
