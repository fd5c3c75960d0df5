// Stand-in for UnityEngine.Events (Unity engine): UnityEvent with runtime listeners and serialized calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        /// <summary>Serialized calls: a method by name on the target object's components, else on the object itself.</summary>
        List<(GameObject target, string method, string arg)> m_Calls = new List<(GameObject, string, string)>();

        internal void AddPersistentCall(GameObject target, string method, string arg)
        {
            m_Calls.Add((target, method, arg));
        }

        internal UnityEventBase Clone(Func<Object, Object> remap)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (var call in m_Calls)
            {
                copy.m_Calls.Add(((GameObject)remap(call.target), call.method, call.arg));
            }
            return copy;
        }

        protected void InvokeCalls(object[] args)
        {
            foreach (var call in m_Calls.ToArray())
            {
                if (!call.target)
                {
                    continue;
                }
                // Each call searches every component and then the object for a public instance
                // method of that name, where Unity binds a serialized call to one stored target
                // and method.
                foreach (Object o in call.target.GetComponents<Component>().Append<Object>(call.target))
                {
                    MethodInfo m = o.GetType().GetMethod(call.method, BindingFlags.Instance | BindingFlags.Public);
                    if (m != null)
                    {
                        ParameterInfo[] parameters = m.GetParameters();
                        m.Invoke(o, parameters.Length == 0 ? null : (call.arg != null ? new object[] { Convert.ChangeType(call.arg, parameters[0].ParameterType) } : args));
                        break;
                    }
                }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_Listeners.Add(call); }

        public void Invoke()
        {
            InvokeCalls(new object[0]);
            foreach (UnityAction call in m_Listeners.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> m_Listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { m_Listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            InvokeCalls(new object[] { arg0 });
            foreach (UnityAction<T0> call in m_Listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}
