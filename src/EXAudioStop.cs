/*
 * PlayMaker action that asks SXAudioManager to stop the chosen clip on entering the state, then
 * finishes at once.
 */
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;

/// <summary>
/// 停止播放声效
/// </summary>
[ActionCategory("EscapeX")]
public class EXAudioStop : FsmStateAction
{
    [ObjectType(typeof(AudioClip))]
    public FsmObject audioClip;

    public override void OnEnter()
    {
        SXAudioManager.SP.StopSound(audioClip.Value as AudioClip);
        Finish();
    }
}
