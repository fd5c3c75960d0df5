/*
 * Underlines a Text by adding a child copy of itself filled with underscores sized to the text
 * width. It also registers a pointer click entry on the required EventTrigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
public class TextUnderLine : MonoBehaviour
{
    Text txt;
    EventTrigger mEventTrigger;

    private void Start()
    {
        txt = GetComponent<Text>();
        mEventTrigger = GetComponent<EventTrigger>();
        CreateUnderLine();
    }

    private void CreateUnderLine()
    {
        // 复制自身生成一个子物体 作为下划线
        GameObject underLine = Instantiate(this.gameObject);
        // The copy would carry this component too and build its own underline on Start, so the
        // component is removed right away.
        DestroyImmediate(underLine.GetComponent<TextUnderLine>());
        underLine.transform.SetParent(transform, false);        // 'false'意思是底线字物体的坐标不与父物体的坐标想通

        underLine.transform.localPosition = Vector3.zero;
        Text bottomText = underLine.GetComponent<Text>();
        bottomText.text = "_";
        bottomText.raycastTarget = false;
        float width = bottomText.preferredWidth;
        // Example: a text 100 wide and an underscore 10 wide give a count of 10, and the loop adds
        // 9 underscores to the first one.
        int count = Mathf.RoundToInt(transform.GetComponent<Text>().preferredWidth / width);

        for (int i = 1; i < count; i++)
        {
            bottomText.text += "_";
        }
        AddTriggerListener();
    }

    private void AddTriggerListener()
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerClick;
        entry.callback.AddListener((data) => { TriggerCallBack(data); });
        mEventTrigger.triggers.Add(entry);
    }

    public void TriggerCallBack(BaseEventData _data)
    {
    }
}
