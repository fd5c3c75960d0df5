/*
 * PlayMaker action that poses an Animator at a chosen state and normalized time, then freezes it.
 * It finishes in the same frame it enters.
 */
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// 停止动画，播放某一帧动画，缓存到动画器中
/// </summary>
[ActionCategory("EscapeXAnimator")]
public class EXAnimatorStop : FsmStateAction
{
    [RequiredField]
    [CheckForComponent(typeof(Animator))]
    public FsmOwnerDefault gameObject; //动画机所在对象

    public FsmString stateName; //动画帧状态名字

    public FsmInt layer; //动画层级

    public FsmFloat normalizedTime; //时间比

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
            // Layer -1 lets Unity pick the first layer that has the state. An unset time gives 0;
            // for example, 0.5 shows the middle of the clip.
            var iLayer = layer.IsNone ? -1 : layer.Value;
            var fTime = normalizedTime.IsNone ? 0 : normalizedTime.Value;
            _animator.Play(stateName.Value, iLayer, fTime);
            // Update(0) applies the pose now. Disabling the Animator then holds that frame until
            // something re-enables it.
            _animator.Update(0f);
            _animator.enabled = false;
        }
    }
}
