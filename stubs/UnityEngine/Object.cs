// Stand-in for UnityEngine (Unity engine): objects, game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 660, 661

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        static bool isNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !isNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = isNull(a), bn = isNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Runtime.Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Runtime.Instantiate(original, parent);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Runtime.Instantiate(original, parent);
        }

        /// <summary>At the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Runtime.DestroyLater(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            Runtime.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go)
            {
                Runtime.MoveToScene(go.transform.root.gameObject, Runtime.DontDestroyScene);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in Runtime.AllObjects(false))
            {
                list.AddRange(go.GetComponents<T>());
            }
            return list.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class ScriptableObject : Object
    {
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal Runtime.SceneData m_Scene;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Components.Add(new Transform { m_GameObject = this });
            Runtime.MoveToScene(this, Runtime.ActiveScene);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        /// <summary>A loose object, in no scene: a prefab template or a clone being built.</summary>
        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            m_IsAsset = isAsset;
            m_Components.Add(new Transform { m_GameObject = this });
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf)
                {
                    return false;
                }
                Transform parent = transform.m_Parent;
                return parent == null ? m_Scene != null : parent.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            Runtime.HierarchyChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(req.m_Type) == null)
                {
                    AddComponent(req.m_Type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            if (c is Transform t)
            {
                t.TakeOver(transform);
                m_Components[0] = t;
                return t;
            }
            m_Components.Add(c);
            if (activeInHierarchy)
            {
                Runtime.Awaken(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            collect(transform, includeInactive, list);
            return list.ToArray();
        }

        static void collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.m_ActiveSelf)
            {
                return;
            }
            list.AddRange(t.gameObject.GetComponents<T>());
            foreach (Transform child in t.m_Children)
            {
                collect(child, includeInactive, list);
            }
        }

        /// <summary>Calls the named method on every script of this object that has one.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in m_Components.ToArray())
            {
                Runtime.Call(c, methodName, value);
            }
        }

        /// <summary>The first active object of that name in the loaded scenes.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Runtime.AllObjects(false))
            {
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_Started;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return m_GameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName, object value)
        {
            m_GameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (m_Awoken && !m_Destroyed && gameObject.activeInHierarchy)
                {
                    Runtime.Call(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !m_Destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Runtime.StartCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.m_Done = true;
            }
        }

        public void StopAllCoroutines()
        {
            Runtime.StopCoroutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            Runtime.Invoke(this, methodName, time, -1);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Runtime.Invoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Runtime.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Runtime.CancelInvoke(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        [SerializeField]
        Vector3 m_LocalPosition;
        [SerializeField]
        Vector3 m_LocalScale = Vector3.one;
        [SerializeField]
        Vector3 m_LocalEulerAngles;

        /// <summary>An added RectTransform takes the place of the plain Transform.</summary>
        internal void TakeOver(Transform old)
        {
            m_LocalPosition = old.m_LocalPosition;
            m_LocalScale = old.m_LocalScale;
            m_LocalEulerAngles = old.m_LocalEulerAngles;
            m_Parent = old.m_Parent;
            m_Children.AddRange(old.m_Children);
            foreach (Transform child in m_Children)
            {
                child.m_Parent = this;
            }
            if (m_Parent != null)
            {
                m_Parent.m_Children[m_Parent.m_Children.IndexOf(old)] = this;
            }
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        /// <summary>Rotation and scale leave positions alone: world is the parents' offsets added up.</summary>
        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalEulerAngles; }
            set { m_LocalEulerAngles = value; }
        }

        public void Rotate(Vector3 eulers)
        {
            m_LocalEulerAngles = m_LocalEulerAngles + eulers;
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Rotate(eulers);
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return m_Parent == null ? this : m_Parent.root; }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public void SetSiblingIndex(int index)
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent.m_Children.Insert(Math.Min(index, m_Parent.m_Children.Count), this);
            }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            bool was = gameObject.activeInHierarchy;
            Runtime.SceneData scene = gameObject.m_Scene ?? (m_Parent == null ? null : root.gameObject.m_Scene);
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            else if (gameObject.m_Scene != null)
            {
                gameObject.m_Scene.Roots.Remove(gameObject);
            }
            m_Parent = parent;
            gameObject.m_Scene = null;
            if (parent != null)
            {
                parent.m_Children.Add(this);
            }
            else if (scene != null)
            {
                Runtime.MoveToScene(gameObject, scene);
            }
            if (worldPositionStays)
            {
                position = world;
            }
            Runtime.HierarchyChanged(gameObject, was);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        [SerializeField]
        Vector2 m_SizeDelta;

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal int m_ResumeFrame;
        internal float m_ResumeTime;
        internal bool m_EndOfFrame;
        internal Coroutine m_WaitFor;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type;

        public RequireComponent(Type type)
        {
            m_Type = type;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
