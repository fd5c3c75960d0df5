// Stand-in for PlayMaker (HutongGames.PlayMaker): FSM variables and the action attributes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class NamedVariable
    {
        public string Name { get; set; }
        public bool UseVariable { get; set; }

        /// <summary>True until a value is given.</summary>
        public bool IsNone { get; set; } = true;
    }

    public abstract class FsmVariable<T> : NamedVariable
    {
        T m_Value;

        public T Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                IsNone = false;
            }
        }
    }

    public class FsmInt : FsmVariable<int>
    {
        public static implicit operator FsmInt(int value) { return new FsmInt { Value = value }; }
    }

    public class FsmFloat : FsmVariable<float>
    {
        public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
    }

    public class FsmBool : FsmVariable<bool>
    {
        public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
    }

    public class FsmString : FsmVariable<string>
    {
        public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
    }

    public class FsmObject : FsmVariable<UnityEngine.Object>
    {
        public static implicit operator FsmObject(UnityEngine.Object value) { return new FsmObject { Value = value }; }
    }

    public class FsmVector3 : FsmVariable<Vector3>
    {
        public static implicit operator FsmVector3(Vector3 value) { return new FsmVector3 { Value = value }; }
    }

    public class FsmGameObject : FsmVariable<GameObject>
    {
        public static implicit operator FsmGameObject(GameObject value) { return new FsmGameObject { Value = value }; }
    }

    public enum OwnerDefaultOption
    {
        UseOwner,
        SpecifyGameObject
    }

    public class FsmOwnerDefault
    {
        public OwnerDefaultOption OwnerOption { get; set; }
        public FsmGameObject GameObject { get; set; }
    }

    /// <summary>
    /// Holds only int variables in this stub; PlayMaker keeps a list for each variable type, such
    /// as floats, bools and strings.
    /// </summary>
    public class FsmVariables
    {
        public List<FsmInt> IntVariables { get; } = new List<FsmInt>();

        /// <summary>Null when missing.</summary>
        public FsmInt GetFsmInt(string name)
        {
            return IntVariables.Find(v => v.Name == name);
        }

        /// <summary>Null when missing.</summary>
        public FsmInt FindFsmInt(string name)
        {
            return GetFsmInt(name);
        }
    }

    public enum ActionCategory
    {
        Vector2
    }

    public enum UIHint
    {
        FsmName,
        FsmInt,
        FsmBool
    }

    /// <summary>
    /// These attribute constructors drop their arguments, whereas PlayMaker's attributes keep them
    /// for its editor.
    /// </summary>
    public sealed class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category) { }

        public ActionCategoryAttribute(ActionCategory category) { }
    }

    public sealed class RequiredFieldAttribute : Attribute
    {
    }

    public sealed class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint) { }
    }

    public sealed class ObjectTypeAttribute : Attribute
    {
        public ObjectTypeAttribute(Type objectType) { }
    }

    public sealed class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }

    public sealed class HasFloatSliderAttribute : Attribute
    {
        public HasFloatSliderAttribute(float minValue, float maxValue) { }
    }
}
