using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using SunX;
/// <summary>
/// 控制音频播放
/// </summary>
public class EXAudioCtrl:MonoBehaviour
{
    /// <summary>
    /// Loops started here, each clip at most once, so that OnDisable can stop them.
    /// </summary>
    List<AudioClip> m_loops;

    void Awake()
    {
        m_loops = new List<AudioClip>(2);
    }
    void OnDisable()
    {
        int len = m_loops.Count;
        // Stops every loop this component started and forgets them all.
        while(--len>=0)
        {
            SXAudioManager.SP.StopSound(m_loops[len]);
        }
        m_loops.Clear();
    }

    public void PlaySoundFSMAction(AudioClip audioClip, float delayTime, bool loop)
    {
        // A delay of 0.00001 s or less plays at once. Deactivating the object cancels a pending
        // delayed play.
        if (delayTime <= 0.00001f)
        {
            playSound(audioClip, loop);
        }
        else
        {
            StartCoroutine(delayPlaySound(audioClip, loop, delayTime));
        }
    }

    public void PlaySound(AudioClip audioClip)
    {
        playSound(audioClip, false);
    }

    public void PlayLoopSound(AudioClip audioClip)
    {
        playSound(audioClip, true);
    }

    public void StopLoopSound(AudioClip audioClip)
    {
        SXAudioManager.SP.StopSound(audioClip);
        // Removing a clip that is not in the list does nothing.
        m_loops.Remove(audioClip);
    }

    void playSound(AudioClip audioClip, bool loop)
    {
        // A loop already started here is not started twice. One-shot clips always play.
        if (loop && m_loops.Contains(audioClip))
        {
            return;
        }
        SXAudioManager.SP.PlaySound(audioClip, loop);
        if (loop)
        {
            m_loops.Add(audioClip);
        }
    }

    IEnumerator delayPlaySound(AudioClip audioClip, bool loop, float time)
    {
        yield return new WaitForSeconds(time);
        playSound(audioClip, loop);
    }

}
