/*
 * Per-GameObject wrapper over SXAudioManager that tracks the looping clips it started. A clip
 * already looping here is not started again, and all loops stop when the component is disabled.
 * Delayed plays run as coroutines. Delayed loops wait in m_delayedLoops, so a StopLoopSound during
 * the wait cancels them.
 */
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
    /// Loops currently playing through this component; playSound checks this list to ignore a
    /// second start of the same clip.
    /// </summary>
    List<AudioClip> m_loops;
    /// <summary>
    /// Loops waiting for their delay; StopLoopSound takes a clip out so that it never starts.
    /// </summary>
    List<AudioClip> m_delayedLoops;

    void Awake()
    {
        m_loops = new List<AudioClip>(2);
        m_delayedLoops = new List<AudioClip>(2);
    }
    void OnDisable()
    {
        int len = m_loops.Count;
        // Walks backwards through the loops. Clearing m_delayedLoops means a delayed loop still
        // waiting finds nothing to remove and does not start.
        while(--len>=0)
        {
            SXAudioManager.SP.StopSound(m_loops[len]);
        }
        m_loops.Clear();
        m_delayedLoops.Clear();
    }

    public void PlaySoundFSMAction(AudioClip audioClip, float delayTime, bool loop)
    {
        // Delays up to 0.00001 s count as none, so tiny float values play at once instead of
        // starting a coroutine.
        if (delayTime <= 0.00001f)
        {
            playSound(audioClip, loop);
        }
        else
        {
            if (loop)
            {
                m_delayedLoops.Add(audioClip);
            }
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
        m_loops.Remove(audioClip);
        m_delayedLoops.RemoveAll(clip => clip == audioClip);
    }

    void playSound(AudioClip audioClip, bool loop)
    {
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
        // A loop stopped while it waited is not started.
        if (!loop || m_delayedLoops.Remove(audioClip))
        {
            playSound(audioClip, loop);
        }
    }

}
