// Stand-in for SunX (the maker's framework): the UI manager, its views and widgets, the dialog and the audio manager.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SunX
{
    public static class SXUIEvent
    {
        public static readonly string UIShow = "UIShow";
        public static readonly string UIHide = "UIHide";
        public static readonly string UIDestory = "UIDestory";
        public static readonly string UIDestoryAll = "UIDestoryAll";
        public static readonly string UIUserData = "UIUserData";
    }

    public class SXUIVo
    {
        public int UIID;
        public string PrefabPath;
        public int Layer;
        public bool Resident;

        public static SXUIVo Create(int uiid, string prefabPath, int layer, bool resident)
        {
            return new SXUIVo { UIID = uiid, PrefabPath = prefabPath, Layer = layer, Resident = resident };
        }
    }

    public abstract class SXUICtrl
    {
        protected SXUIVo m_uivo;
        protected object m_userData;

        protected SXUICtrl(SXUIVo vo)
        {
            m_uivo = vo;
        }

        internal SXUIVo Vo
        {
            get { return m_uivo; }
        }

        internal object UserData
        {
            set { m_userData = value; }
        }

        internal abstract void Show();
        internal abstract void Hide();
        internal abstract void Destory();

        protected virtual void created() { }
        protected virtual void showed() { }
        protected virtual void hided() { }
        protected virtual void destoryed() { }
    }

    public class SXUICtrlTemplate<TView> : SXUICtrl where TView : SXUIBaseView
    {
        protected TView m_view;

        public SXUICtrlTemplate(SXUIVo vo) : base(vo)
        {
        }

        /// <summary>Creates the view from its prefab when it has none or it was destroyed.</summary>
        internal override void Show()
        {
            if (!m_view)
            {
                m_view = Object.Instantiate(Resources.Load<TView>(m_uivo.PrefabPath));
                m_view.m_Vo = m_uivo;
                created();
            }
            m_view.Show();
            showed();
        }

        internal override void Hide()
        {
            if (m_view)
            {
                m_view.gameObject.SetActive(false);
                hided();
            }
        }

        internal override void Destory()
        {
            if (m_view)
            {
                destoryed();
                Object.Destroy(m_view.gameObject);
                m_view = null;
            }
        }
    }

    public class SXUIBaseView : MonoBehaviour
    {
        internal SXUIVo m_Vo;

        /// <summary>Under the UI root, above the panels of a lower layer, active.</summary>
        public virtual void Show()
        {
            Transform root = SXSingleton<SXUIMananger>.SP.UIRoot;
            transform.SetParent(root, false);
            int index = root.childCount - 1;
            while (index > 0 && layer(root.GetChild(index - 1)) > m_Vo.Layer)
            {
                index--;
            }
            transform.SetSiblingIndex(index);
            gameObject.SetActive(true);
        }

        static int layer(Transform t)
        {
            SXUIBaseView view = t.GetComponent<SXUIBaseView>();
            return view && view.m_Vo != null ? view.m_Vo.Layer : 0;
        }

        /// <summary>Hides its own panel.</summary>
        public virtual void CloseView()
        {
            SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, m_Vo.UIID);
        }
    }

    public class SXUIMananger : SXSingleton<SXUIMananger>
    {
        readonly Dictionary<int, SXUICtrl> m_Ctrls = new Dictionary<int, SXUICtrl>();
        Transform m_UIRoot;

        public SXUIMananger()
        {
            SXEventManager ev = SXEventManager.SP;
            ev.AddEvent(SXUIEvent.UIShow, (tag, args) => ctrl(args)?.Show(), this);
            ev.AddEvent(SXUIEvent.UIHide, (tag, args) => ctrl(args)?.Hide(), this);
            ev.AddEvent(SXUIEvent.UIDestory, (tag, args) => ctrl(args)?.Destory(), this);
            ev.AddEvent(SXUIEvent.UIUserData, (tag, args) => { SXUICtrl c = ctrl(args); if (c != null) c.UserData = args[1]; }, this);
            ev.AddEvent(SXUIEvent.UIDestoryAll, onDestoryAll, this);
        }

        /// <summary>One object kept across scenes, with a Canvas and an SXCanvasMatch.</summary>
        public Transform UIRoot
        {
            get
            {
                if (!m_UIRoot)
                {
                    var go = new GameObject("UIRoot", typeof(RectTransform), typeof(Canvas), typeof(SXCanvasMatch));
                    Object.DontDestroyOnLoad(go);
                    m_UIRoot = go.transform;
                }
                return m_UIRoot;
            }
        }

        /// <summary>A resident panel is created and shown at once.</summary>
        public void RegisterUICtrl(int uiid, SXUICtrl uiCtrl)
        {
            m_Ctrls[uiid] = uiCtrl;
            if (uiCtrl.Vo.Resident)
            {
                uiCtrl.Show();
            }
        }

        SXUICtrl ctrl(object[] args)
        {
            return m_Ctrls.TryGetValue((int)args[0], out SXUICtrl c) ? c : null;
        }

        void onDestoryAll(string tag, params object[] args)
        {
            foreach (SXUICtrl c in new List<SXUICtrl>(m_Ctrls.Values))
            {
                if (!c.Vo.Resident)
                {
                    c.Destory();
                }
            }
        }
    }

    public class SXCanvasMatch : MonoBehaviour
    {
    }

    public class SXButtonScale : Button
    {
    }

    /// <summary>A click flips isDisable and calls onClick with the new value.</summary>
    public class SXButtonToggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField]
        bool m_IsDisable;
        [SerializeField]
        ToggleEvent m_OnClick = new ToggleEvent();

        public bool isDisable { get { return m_IsDisable; } set { m_IsDisable = value; } }
        public ToggleEvent onClick { get { return m_OnClick; } }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable)
            {
                m_IsDisable = !m_IsDisable;
                m_OnClick.Invoke(m_IsDisable);
            }
        }
    }

    public class SXImageGray : MonoBehaviour
    {
        [SerializeField]
        bool m_IsGray;

        public bool IsGray { get { return m_IsGray; } set { m_IsGray = value; } }
    }

    public class SXPageView : MonoBehaviour
    {
        public RectTransform content;
        int m_Page;

        /// <summary>Shows that page child only.</summary>
        public void Init(int page)
        {
            m_Page = page;
            for (int i = 0; i < content.childCount; i++)
            {
                content.GetChild(i).gameObject.SetActive(i == page);
            }
        }

        /// <summary>Shows the page before; the first page stays.</summary>
        public void PrePage()
        {
            if (m_Page > 0)
            {
                Init(m_Page - 1);
            }
        }

        /// <summary>Shows the page after; the last page stays.</summary>
        public void NextPage()
        {
            if (m_Page < content.childCount - 1)
            {
                Init(m_Page + 1);
            }
        }
    }

    /// <summary>Kept across scenes: one music source, and a source for each sound played.</summary>
    public class SXAudioManager : MonoBehaviour
    {
        static SXAudioManager s_Instance;
        int m_MusicVolume = 100;
        int m_SoundVolume = 100;

        public static SXAudioManager SP
        {
            get
            {
                if (!s_Instance)
                {
                    var go = new GameObject("SXAudioManager", typeof(AudioSource));
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<SXAudioManager>();
                }
                return s_Instance;
            }
        }

        public AudioSource Music
        {
            get { return GetComponent<AudioSource>(); }
        }

        /// <summary>0 to 100.</summary>
        public int MusicVolume
        {
            get { return m_MusicVolume; }
            set
            {
                m_MusicVolume = value;
                Music.volume = value / 100f;
            }
        }

        /// <summary>0 to 100.</summary>
        public int SoundVolume
        {
            get { return m_SoundVolume; }
            set
            {
                m_SoundVolume = value;
                foreach (AudioSource source in GetComponents<AudioSource>())
                {
                    if (source != Music)
                    {
                        source.volume = value / 100f;
                    }
                }
            }
        }

        /// <summary>Loops the Resources clip of that name.</summary>
        public void PlayMusic(string name)
        {
            Music.clip = Resources.Load<AudioClip>(name);
            Music.loop = true;
            Music.volume = m_MusicVolume / 100f;
            Music.Play();
        }

        public void PlaySound(AudioClip clip, bool loop)
        {
            if (clip == null)
            {
                return;
            }
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = clip;
            source.loop = loop;
            source.volume = m_SoundVolume / 100f;
            source.Play();
        }

        public void StopSound(AudioClip clip)
        {
            foreach (AudioSource source in GetComponents<AudioSource>())
            {
                if (source != Music && clip != null && source.clip == clip)
                {
                    source.Stop();
                    Destroy(source);
                }
            }
        }
    }
}

namespace SunX.UI
{
    /// <summary>Dialogs under the UI root.</summary>
    public class SXDialogManager : SXSingleton<SXDialogManager>
    {
        /// <summary>A dialog showing the texts, with a close button that removes it.</summary>
        public void ShowDialogClose(string title, string text, string closeText)
        {
            var dialog = new GameObject("Dialog", typeof(RectTransform));
            dialog.transform.SetParent(SXSingleton<SXUIMananger>.SP.UIRoot, false);
            child(dialog, "Title").AddComponent<Text>().text = title;
            child(dialog, "Text").AddComponent<Text>().text = text;
            GameObject close = child(dialog, "Close");
            close.AddComponent<Text>().text = closeText;
            close.AddComponent<Button>().onClick.AddListener(() => Object.Destroy(dialog));
        }

        static GameObject child(GameObject parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go;
        }
    }
}

/// <summary>Click listener (global, as the game's files use it).</summary>
public class SXEventTriggerListener : MonoBehaviour, IPointerClickHandler, SunX.ISXRaycastFilter
{
    public delegate void VoidDelegate(GameObject go, PointerEventData eventData);

    public VoidDelegate OnClick;
    public bool RaycasetValid = true;

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick?.Invoke(gameObject, eventData);
    }

    public bool IsRaycastValid()
    {
        return RaycasetValid;
    }
}
