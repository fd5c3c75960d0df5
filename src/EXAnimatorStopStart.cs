/*
 * Same freeze as EXAnimatorStop, but always at normalized time 0, so the Animator holds the first
 * frame of the named state and is left disabled.
 */
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// 播放动画第一帧，缓存到动画器中,不会更新动画器
/// </summary>
[ActionCategory("EscapeXAnimator")]
public class EXAnimatorStopStart : FsmStateAction
{
    [RequiredField]
    [CheckForComponent(typeof(Animator))]
    public FsmOwnerDefault gameObject;

    public FsmString stateName;

    public FsmInt layer;//动画层级

    private Animator _animator;

    public override void OnEnter()
    {
        var go = Fsm.GetOwnerDefaultTarget(gameObject);
        if (go == null)
        {
            Finish();
            return;
        }
        _animator = go.GetComponent<Animator>();
        DoAnimatorPlay();
        Finish();
    }

    void DoAnimatorPlay()
    {
        if (_animator != null)
        {
            var iLayer = layer.IsNone ? -1 : layer.Value;
            _animator.Play(stateName.Value, iLayer, 0);
            // Without this zero-length update, the pose would wait for an Animator tick that never
            // comes once it is disabled.
            _animator.Update(0f);
            _animator.enabled = false;
        }
    }
}
