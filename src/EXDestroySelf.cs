/*
 * Destroys the target object at once when delay is zero or negative, and otherwise after delay
 * seconds via the timed Object.Destroy overload. A missing target is skipped.
 */
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// Destroy this game object.
/// </summary>
[ActionCategory("EscapeX")]
public class EXDestroySelf : FsmStateAction
{
	[RequiredField]
	public FsmOwnerDefault gameObject;
	[HasFloatSlider(0, 5)]
	public FsmFloat delay;

    public override void Reset()
    {
        delay = 0f;
    }

	public override void OnEnter()
	{
		GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
		if(go!=null)
		{
			if(delay.Value <= 0)
			{
				Object.Destroy(go);
			}
			else
			{
				Object.Destroy(go, delay.Value);
			}
		}

		Finish();
	}
	
}
