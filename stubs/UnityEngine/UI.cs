// Stand-in for UnityEngine.UI and UnityEngine.EventSystems (Unity engine): widgets that keep what they would show.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Imitates the event and widget types, keeping only the state that the widgets would show.
    /// </summary>
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public class UIBehaviour : MonoBehaviour
    {
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        public abstract void Process();
    }

    /// <summary>Asks its input module to process the pointer each frame.</summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; private set; }

        void OnEnable()
        {
            current = this;
        }

        void Update()
        {
            GetComponent<BaseInputModule>()?.Process();
        }

        /// <summary>The objects that the host put under the pointer, front to back.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            foreach (GameObject go in Input.Under)
            {
                if (go)
                {
                    raycastResults.Add(new RaycastResult { gameObject = go });
                }
            }
        }
    }

    public class Physics2DRaycaster : UIBehaviour
    {
    }

    public enum EventTriggerType
    {
        PointerDown = 2,
        PointerUp = 3,
        PointerClick = 4
    }

    /// <summary>
    /// Only click entries fire here, because this stub, unlike Unity's EventTrigger, does not take
    /// pointer down or up events.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerClickHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            /// <summary>
            /// Unity's Entry defaults to PointerEnter, but this one defaults to PointerClick.
            /// </summary>
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerClick(PointerEventData eventData)
        {
            foreach (Entry entry in triggers.ToArray())
            {
                if (entry.eventID == EventTriggerType.PointerClick)
                {
                    entry.callback.Invoke(eventData);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        [SerializeField]
        Color m_Color = Color.white;
        [SerializeField]
        bool m_RaycastTarget = true;

        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        [SerializeField]
        Sprite m_Sprite;
        Sprite m_OverrideSprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        /// <summary>Shown in place of sprite while set.</summary>
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite ? m_OverrideSprite : m_Sprite; }
            set { m_OverrideSprite = value; }
        }

        /// <summary>
        /// Does nothing here, whereas Unity resizes the rect to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField]
        string m_Text = "";
        [SerializeField]
        int m_FontSize = 14;

        public string text { get { return m_Text; } set { m_Text = value; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }

        /// <summary>Every character is half the font size wide.</summary>
        public float preferredWidth
        {
            get { return (m_Text ?? "").Length * m_FontSize * 0.5f; }
        }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField]
        bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        /// <summary>
        /// A click with any button presses it here, whereas Unity's Button reacts only to the left
        /// button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable)
            {
                m_OnClick.Invoke();
            }
        }
    }

    /// <summary>A press or drag sets the value from where the pointer is across the slider's width.</summary>
    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        float m_MinValue;
        [SerializeField]
        float m_MaxValue = 1f;
        [SerializeField]
        float m_Value;
        [SerializeField]
        SliderEvent m_OnValueChanged = new SliderEvent();

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = value < m_MinValue ? m_MinValue : (value > m_MaxValue ? m_MaxValue : value);
                if (v != m_Value)
                {
                    m_Value = v;
                    m_OnValueChanged.Invoke(v);
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnDrag(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            RectTransform rt = (RectTransform)transform;
            float width = rt.sizeDelta.x;
            if (interactable && width > 0)
            {
                float left = rt.position.x - width / 2;
                value = m_MinValue + Mathf.Clamp01((eventData.position.x - left) / width) * (m_MaxValue - m_MinValue);
            }
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [SerializeField]
        RectTransform m_Content;
        [SerializeField]
        float m_HorizontalNormalizedPosition;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }

        /// <summary>0 shows the left end of the content, 1 the right end.</summary>
        public float horizontalNormalizedPosition
        {
            get { return m_HorizontalNormalizedPosition; }
            // Only stores the clamped value, whereas Unity's setter also moves the content.
            set { m_HorizontalNormalizedPosition = Mathf.Clamp01(value); }
        }
    }
}
