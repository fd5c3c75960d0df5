/*
 * Stores the 2D distance between two vector variables, once on entry or every frame when
 * everyFrame is set.
 */
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the Distance between 2 Vector2 Variables and stores it in a Float Variable.
/// </summary>
[ActionCategory(ActionCategory.Vector2)]
public class EXVector2Distance : FsmStateAction
{
    [RequiredField]
    public FsmVector3 oneVariable;
    [RequiredField]
    public FsmVector3 towVariable;

    [RequiredField]
    public FsmFloat storeDistance;

    public bool everyFrame;

    public override void Reset()
    {
        oneVariable = null;
        towVariable = new FsmVector3() { UseVariable = true };
        everyFrame = false;
    }

    public override void OnEnter()
    {
        DoVector2Distance();

        if (!everyFrame)
		{
            Finish();
        }
    }

    public override void OnUpdate()
    {
        DoVector2Distance();
    }

    void DoVector2Distance()
    {
        // The Vector3 values convert to Vector2, which drops z. So (0,0,5) and (3,4,0) give 5
        // rather than the 3D distance of about 7.07.
        storeDistance.Value = Vector2.Distance(oneVariable.Value, towVariable.Value);
    }
}
