// Stand-in for SunX (the maker's framework): the director, the launch app, the input module and the drag system.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace SunX
{
    /// <summary>Created on first use and kept across scenes, with the EventSystem and the SXInputModule.</summary>
    public class SXDirector : MonoBehaviour
    {
        static SXDirector s_Instance;

        public static event Action EscapeButtonMethod;

        public static SXDirector SP
        {
            get
            {
                if (!s_Instance)
                {
                    var go = new GameObject("SXDirector", typeof(EventSystem), typeof(SXInputModule));
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<SXDirector>();
                }
                return s_Instance;
            }
        }

        public Camera MainCamera
        {
            get { return Camera.main; }
        }

        public float UIScale
        {
            get { return 1f; }
        }

        public SXInputModule SXInputModule
        {
            get { return GetComponent<SXInputModule>(); }
        }

        public void LoadScene(string sceneName)
        {
            SceneManager.LoadScene(sceneName);
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                EscapeButtonMethod?.Invoke();
            }
            SXSchedule.SP.Update(Time.deltaTime);
            Loom.Run();
        }
    }

    public class SXLaunchApp : MonoBehaviour
    {
        protected virtual void Awake()
        {
            DontDestroyOnLoad(gameObject);
            StartUp();
        }

        public virtual void StartUp()
        {
        }
    }

    /// <summary>A component that may let the pointer pass through its object.</summary>
    public interface ISXRaycastFilter
    {
        bool IsRaycastValid();
    }

    /// <summary>Press, release, click and drag from the pointer, with the raycast rules of the framework.</summary>
    public class SXInputModule : BaseInputModule
    {
        GameObject m_Press;
        Vector2 m_LastPosition;
        bool m_Moved;

        /// <summary>While set, nothing is hit.</summary>
        public bool Ban { get; set; }

        public override void Process()
        {
            var results = new List<RaycastResult>();
            var data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
            GetComponent<EventSystem>().RaycastAll(data, results);
            GameObject hit = Ban ? null : firstHit(results);
            DragManager drag = SXSingleton<DragManager>.SP;
            if (Input.GetMouseButtonDown(0))
            {
                m_Press = hit;
                m_Moved = false;
                send<IPointerDownHandler>(hit, h => h.OnPointerDown(data));
            }
            else if (Input.GetMouseButton(0) && m_Press && data.position.x != m_LastPosition.x | data.position.y != m_LastPosition.y)
            {
                if (!m_Moved)
                {
                    m_Moved = true;
                    IDrag source = handlerObject<IDrag>(m_Press)?.GetComponent<IDrag>();
                    if (source != null)
                    {
                        drag.StartDrag(source);
                    }
                }
                send<IDragHandler>(m_Press, h => h.OnDrag(data));
                drag.Move(data.position, results.Find(r => r.gameObject.GetComponent<Collider2D>()).gameObject);
            }
            if (Input.GetMouseButtonUp(0) && m_Press)
            {
                send<IPointerUpHandler>(m_Press, h => h.OnPointerUp(data));
                if (drag.IsDragging)
                {
                    drag.Drop(hit);
                }
                else if (hit && handlerObject<IPointerClickHandler>(hit) == handlerObject<IPointerClickHandler>(m_Press))
                {
                    send<IPointerClickHandler>(hit, h => h.OnPointerClick(data));
                }
                m_Press = null;
            }
            m_LastPosition = data.position;
        }

        /// <summary>The first active object not passed through; scene objects only while the camera has an enabled Physics2DRaycaster.</summary>
        static GameObject firstHit(List<RaycastResult> results)
        {
            foreach (RaycastResult r in results)
            {
                GameObject go = r.gameObject;
                Graphic graphic = go.GetComponent<Graphic>();
                if (!go.activeInHierarchy || (graphic && !graphic.raycastTarget)
                    || Array.Exists(go.GetComponents<ISXRaycastFilter>(), f => !f.IsRaycastValid()))
                {
                    continue;
                }
                if (!(go.transform is RectTransform))
                {
                    Camera camera = Camera.main;
                    Physics2DRaycaster raycaster = camera ? camera.GetComponent<Physics2DRaycaster>() : null;
                    if (!raycaster || !raycaster.enabled)
                    {
                        continue;
                    }
                }
                return go;
            }
            return null;
        }

        /// <summary>The object, or its nearest parent, that has a T.</summary>
        static GameObject handlerObject<T>(GameObject go)
        {
            for (Transform t = go ? go.transform : null; t != null; t = t.parent)
            {
                if (t.GetComponent<T>() != null)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        static void send<T>(GameObject go, Action<T> call)
        {
            GameObject target = handlerObject<T>(go);
            if (target)
            {
                foreach (T handler in target.GetComponents<T>())
                {
                    call(handler);
                }
            }
        }
    }

    public interface IDrag
    {
        DragDataInfo StartDrag();
    }

    /// <summary>What follows the pointer while dragging.</summary>
    public abstract class DragEntryComponent : MonoBehaviour
    {
        public abstract void BeginDrag(object data);
        public abstract void OnDrop(bool isDrop, DragDataInfo dragDataInfo);
        public abstract void ForceDestroy();
    }

    public abstract class UIDragEntry : DragEntryComponent
    {
    }

    /// <summary>A place that a dragged entry may be dropped on.</summary>
    public abstract class DropComponent : MonoBehaviour
    {
        public abstract bool DropJudge(DragDataInfo dragDataInfo);
        public abstract void OnDrop(DragDataInfo dragDataInfo);
    }

    public class DragManager : SXSingleton<DragManager>
    {
        DragDataInfo m_Info;
        Collider2D m_Touching;

        public void Init()
        {
        }

        public bool IsDragging
        {
            get { return m_Info != null; }
        }

        internal void StartDrag(IDrag source)
        {
            m_Info = source.StartDrag();
            m_Touching = null;
        }

        /// <summary>The entry follows the pointer; the first collider under it counts as touching.</summary>
        internal void Move(Vector2 position, GameObject under)
        {
            if (m_Info == null || !m_Info.DragEntry)
            {
                return;
            }
            m_Info.DragEntry.transform.position = position;
            Collider2D touching = under ? under.GetComponent<Collider2D>() : null;
            if (touching != m_Touching)
            {
                if (m_Touching)
                {
                    m_Info.DragEntry.SendMessage("OnTriggerExit2D", m_Touching);
                }
                m_Touching = touching;
                if (touching)
                {
                    m_Info.DragEntry.SendMessage("OnTriggerEnter2D", touching);
                }
            }
        }

        internal void Drop(GameObject hit)
        {
            DragDataInfo info = m_Info;
            m_Info = null;
            DropComponent drop = hit ? hit.GetComponent<DropComponent>() : null;
            bool accepted = drop && drop.DropJudge(info);
            if (accepted)
            {
                drop.OnDrop(info);
            }
            info.DragEntry.OnDrop(accepted, info);
        }

        /// <summary>Ends a drag at once with the entry's ForceDestroy.</summary>
        public void ForceDestroy()
        {
            if (m_Info != null)
            {
                DragEntryComponent entry = m_Info.DragEntry;
                m_Info = null;
                entry.ForceDestroy();
            }
        }
    }
}

/// <summary>What a drag carries (global, as the game's files use it).</summary>
public class DragDataInfo
{
    public SunX.DragEntryComponent DragEntry;
    public object Data;
}
