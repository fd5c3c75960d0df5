// Stand-in for UnityEngine (Unity engine): the player loop, scenes, lifecycle messages, coroutines and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Drives the simulated engine one frame at a time. Frame advances time and input, loads any
    /// pending scene and repeats Start calls until no new behaviour is left unstarted. It then runs
    /// Update, due invokes, coroutines, LateUpdate, end-of-frame coroutines and due destroys, in
    /// that order. Messages are looked up by name through reflection and cached by type and name.
    /// Activation changes walk the hierarchy to send Awake, OnEnable or OnDisable, and Instantiate
    /// clones a whole tree with its references remapped into the copy.
    /// </summary>
    internal static class Runtime
    {
        internal sealed class SceneData
        {
            public string Name;
            public readonly List<GameObject> Roots = new List<GameObject>();
        }

        sealed class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public float Due;
            public float Rate;
        }

        internal static SceneData ActiveScene = new SceneData { Name = "" };
        internal static readonly SceneData DontDestroyScene = new SceneData { Name = "DontDestroyOnLoad" };
        internal static string PendingScene;

        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void MoveToScene(GameObject go, SceneData scene)
        {
            if (go.m_Scene != null)
            {
                go.m_Scene.Roots.Remove(go);
            }
            go.m_Scene = scene;
            scene.Roots.Add(go);
        }

        /// <summary>Every object of the loaded scenes, parents before children.</summary>
        internal static List<GameObject> AllObjects(bool includeInactive)
        {
            var list = new List<GameObject>();
            foreach (SceneData scene in new[] { ActiveScene, DontDestroyScene })
            {
                foreach (GameObject root in scene.Roots.ToArray())
                {
                    walk(root.transform, includeInactive, list);
                }
            }
            return list;
        }

        static void walk(Transform t, bool includeInactive, List<GameObject> list)
        {
            if (t.m_Destroyed || (!includeInactive && !t.gameObject.m_ActiveSelf))
            {
                return;
            }
            list.Add(t.gameObject);
            foreach (Transform child in t.m_Children.ToArray())
            {
                walk(child, includeInactive, list);
            }
        }

        static MethodInfo find(Type type, string name)
        {
            if (!s_Methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1)
                        {
                            method = m;
                            break;
                        }
                    }
                }
                s_Methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Calls a message by name, as Unity does; an exception is logged and the loop goes on.</summary>
        internal static void Call(Object target, string name, object arg = null)
        {
            MethodInfo method = find(target.GetType(), name);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Awaken(Component c)
        {
            if (c.m_Destroyed || c.m_Awoken)
            {
                return;
            }
            c.m_Awoken = true;
            Call(c, "Awake");
            if (c is Behaviour b && b.enabled && !c.m_Destroyed && c.gameObject.activeInHierarchy)
            {
                Call(c, "OnEnable");
            }
        }

        /// <summary>Sends Awake/OnEnable or OnDisable down the tree when its activeInHierarchy changed.</summary>
        internal static void HierarchyChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was != now)
            {
                activate(go.transform, now);
            }
        }

        /// <summary>The changed object itself is visited whatever its own flag; an inactive child is skipped.</summary>
        static void activate(Transform t, bool on)
        {
            GameObject go = t.gameObject;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (on)
                {
                    if (!c.m_Awoken)
                    {
                        Awaken(c);
                    }
                    else if (c is Behaviour b && b.enabled)
                    {
                        Call(c, "OnEnable");
                    }
                }
                else if (c.m_Awoken && c is Behaviour b && b.enabled)
                {
                    Call(c, "OnDisable");
                    if (c is MonoBehaviour mb)
                    {
                        StopCoroutines(mb);
                    }
                }
            }
            foreach (Transform child in t.m_Children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf)
                {
                    activate(child, on);
                }
            }
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null))
            {
                s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    activate(go.transform, false);
                }
                destroyTree(go.transform);
                if (go.transform.m_Parent != null)
                {
                    go.transform.m_Parent.m_Children.Remove(go.transform);
                }
                else if (go.m_Scene != null)
                {
                    go.m_Scene.Roots.Remove(go);
                }
            }
            else if (obj is Component c && !(obj is Transform))
            {
                if (c.m_Awoken && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy)
                {
                    Call(c, "OnDisable");
                }
                destroyComponent(c);
                c.gameObject.m_Components.Remove(c);
            }
            else if (!(obj is Component))
            {
                obj.m_Destroyed = true;
            }
        }

        static void destroyTree(Transform t)
        {
            foreach (Component c in t.gameObject.m_Components.ToArray())
            {
                destroyComponent(c);
            }
            t.gameObject.m_Destroyed = true;
            foreach (Transform child in t.m_Children.ToArray())
            {
                destroyTree(child);
            }
        }

        static void destroyComponent(Component c)
        {
            if (c.m_Destroyed)
            {
                return;
            }
            if (c.m_Awoken)
            {
                Call(c, "OnDestroy");
            }
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                CancelInvoke(mb, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { m_Owner = owner };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (co.m_Owner == (object)owner)
                {
                    co.m_Done = true;
                }
            }
        }

        static void advance(Coroutine co)
        {
            co.m_WaitFor = null;
            co.m_EndOfFrame = false;
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    // An exception ends the whole coroutine, as in Unity.
                    Debug.LogException(e);
                    co.m_Done = true;
                    return;
                }
                if (!more)
                {
                    co.m_Stack.Pop();
                    co.m_Done = co.m_Stack.Count == 0;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.m_Stack.Push(nested);
                    continue;
                }
                co.m_ResumeFrame = Time.frameCount + 1;
                co.m_ResumeTime = 0;
                if (current is WaitForSeconds wait)
                {
                    co.m_ResumeTime = Time.time + wait.m_Seconds;
                }
                else if (current is WaitForEndOfFrame)
                {
                    co.m_EndOfFrame = true;
                }
                else if (current is Coroutine other)
                {
                    co.m_WaitFor = other;
                }
                return;
            }
        }

        static void runCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_EndOfFrame != endOfFrame)
                {
                    continue;
                }
                if (!co.m_Owner || !co.m_Owner.gameObject.activeInHierarchy)
                {
                    co.m_Done = true;
                    continue;
                }
                if (endOfFrame || (Time.frameCount >= co.m_ResumeFrame && Time.time >= co.m_ResumeTime && (co.m_WaitFor == null || co.m_WaitFor.m_Done)))
                {
                    advance(co);
                }
            }
            s_Coroutines.RemoveAll(co => co.m_Done);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new Invocation { Owner = owner, Method = method, Due = Time.time + time, Rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.Owner == (object)owner && (method == null || i.Method == method));
        }

        static void runInvokes()
        {
            foreach (Invocation inv in s_Invokes.ToArray())
            {
                while (s_Invokes.Contains(inv) && inv.Due <= Time.time)
                {
                    if (inv.Rate < 0)
                    {
                        s_Invokes.Remove(inv);
                    }
                    else
                    {
                        inv.Due += Math.Max(inv.Rate, 0.0001f);
                    }
                    Call(inv.Owner, inv.Method);
                }
            }
        }

        static IEnumerable<MonoBehaviour> behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects(false))
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is MonoBehaviour mb && mb.enabled && c.m_Awoken)
                    {
                        list.Add(mb);
                    }
                }
            }
            return list;
        }

        static void message(string name)
        {
            foreach (MonoBehaviour mb in behaviours())
            {
                if (mb.m_Started && mb.isActiveAndEnabled)
                {
                    Call(mb, name);
                }
            }
        }

        internal static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.NextFrame();
            if (PendingScene != null)
            {
                loadScene();
            }
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in behaviours())
                {
                    if (mb.isActiveAndEnabled && !mb.m_Started)
                    {
                        any = true;
                        mb.m_Started = true;
                        Call(mb, "Start");
                    }
                }
            }
            message("Update");
            runInvokes();
            runCoroutines(false);
            message("LateUpdate");
            runCoroutines(true);
            foreach (KeyValuePair<Object, float> pair in s_Destroys.ToArray())
            {
                if (pair.Value <= Time.time)
                {
                    s_Destroys.Remove(pair);
                    DestroyNow(pair.Key);
                }
            }
        }

        static void loadScene()
        {
            string name = PendingScene;
            PendingScene = null;
            foreach (GameObject root in ActiveScene.Roots.ToArray())
            {
                DestroyNow(root);
            }
            ActiveScene = new SceneData { Name = name };
            if (Player.SceneBuilder != null)
            {
                Player.SceneBuilder(name);
            }
            SceneManager.RaiseLoaded(new Scene(ActiveScene));
        }

        /// <summary>Clones the whole tree of original's object; references into the tree point at the clones.</summary>
        internal static Object Instantiate(Object original, Transform parent)
        {
            // Only a GameObject or a Component can be cloned here, since any other Object fails
            // this cast, whereas Unity also clones assets such as a ScriptableObject.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = cloneTree(source.transform, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            if (parent != null)
            {
                clone.transform.m_Parent = parent;
                parent.m_Children.Add(clone.transform);
            }
            else
            {
                MoveToScene(clone, ActiveScene);
            }
            HierarchyChanged(clone, false);
            return map[original];
        }

        static GameObject cloneTree(Transform source, Dictionary<Object, Object> map)
        {
            GameObject src = source.gameObject;
            // The clone keeps the source's name unchanged, whereas Unity appends "(Clone)" to the
            // name of the instantiated root.
            var go = new GameObject(src.name, false) { tag = src.tag };
            go.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = go;
            foreach (Component c in src.m_Components)
            {
                Component copy;
                if (c is Transform)
                {
                    copy = c is RectTransform ? go.AddComponent<RectTransform>() : go.transform;
                }
                else
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.m_GameObject = go;
                    go.m_Components.Add(copy);
                }
                map[c] = copy;
            }
            foreach (Transform child in source.m_Children)
            {
                GameObject childCopy = cloneTree(child, map);
                childCopy.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>The fields Unity serializes: public or [SerializeField], not readonly, not delegates.</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A public field marked System.NonSerialized is still copied here, though
                    // Unity leaves it out of serialization.
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        yield return f;
                    }
                }
            }
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, cloneValue(f.GetValue(from), map));
            }
        }

        static object cloneValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case UnityEventBase e:
                    return e.Clone(o => (Object)cloneValue(o, map));
                case Array array:
                    Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        copy.SetValue(cloneValue(array.GetValue(i), map), i);
                    }
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        newList.Add(cloneValue(item, map));
                    }
                    return newList;
                // Any other reference, such as an instance of a Serializable class, is shared with
                // the original here, whereas Unity gives the clone its own copy.
                default:
                    return value;
            }
        }
    }

    /// <summary>The host's calls: the Player, tests and any other host drive the engine through these.</summary>
    public static class Player
    {
        /// <summary>Builds the objects that the named scene holds, when a scene is loaded.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>Runs one frame of deltaTime seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float deltaTime)
        {
            Runtime.Frame(deltaTime);
        }

        /// <summary>The pointer for the next frame: where it is, whether it is pressed, the objects under it front to back.</summary>
        public static void Pointer(Vector3 screenPosition, bool pressed, params GameObject[] under)
        {
            Input.SetPointer(screenPosition, pressed, under);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these two keys exist, and Escape is 1 here rather than Unity's 27, so converting
        /// between ints and keys differs.
        /// </summary>
        None,
        Escape
    }

    public static class Input
    {
        static Vector3 s_NextPosition;
        static bool s_NextPressed;
        static GameObject[] s_NextUnder = new GameObject[0];
        static bool s_Pressed;
        static bool s_Down;
        static bool s_Up;

        public static bool multiTouchEnabled { get; set; }
        public static Vector3 mousePosition { get; private set; }

        /// <summary>The objects under the pointer this frame, front to back.</summary>
        internal static GameObject[] Under { get; private set; } = new GameObject[0];

        internal static void SetPointer(Vector3 position, bool pressed, GameObject[] under)
        {
            s_NextPosition = position;
            s_NextPressed = pressed;
            s_NextUnder = under ?? new GameObject[0];
        }

        internal static void NextFrame()
        {
            s_Down = s_NextPressed && !s_Pressed;
            s_Up = !s_NextPressed && s_Pressed;
            s_Pressed = s_NextPressed;
            mousePosition = s_NextPosition;
            Under = s_NextUnder;
        }

        /// <summary>
        /// Only the left button (0) is simulated here, so buttons 1 and 2 read false in this and
        /// the two methods below, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_Pressed;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_Down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_Up;
        }

        /// <summary>There is no keyboard: no key goes down.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        readonly Runtime.SceneData m_Data;

        internal Scene(Runtime.SceneData data)
        {
            m_Data = data;
        }

        public string name
        {
            get { return m_Data.Name; }
        }

        public GameObject[] GetRootGameObjects()
        {
            return m_Data.Roots.ToArray();
        }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Takes effect at the start of the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Runtime.PendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Runtime.ActiveScene);
        }

        internal static void RaiseLoaded(Scene scene)
        {
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }
    }
}
