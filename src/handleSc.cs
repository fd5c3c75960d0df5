using Renvelix;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Calls the page correction when a press that began on this element ends, even if the release is
/// outside it.
/// </summary>
public class handleSc : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public FScrollPage page;

    private bool isHold = false;

    public void OnPointerDown(PointerEventData eventData)
    {
        isHold = true;
    }

    /// <summary>
    /// Left empty on purpose; the release is detected through Input in Update, so it counts even
    /// when the pointer is no longer over this element.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        isHold = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonUp(0) && isHold)
        {
            Debug.Log("通过按钮调用补正");
            page.OnScrollUp();
            isHold = false;
        }
    }
}
