using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A horizontal swipe of at least 500 pixels turns both the page number and the slot panels.
/// </summary>
public class TKnextPage : MonoBehaviour,IPointerDownHandler,IEventSystemHandler,IPointerUpHandler
{
    private float downX;
    public TKnumCount a;
    public TKpanelRefresh b;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Screen x at press, compared with the x at release.
        downX = Input.mousePosition.x;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        //向上翻
        if(Input.mousePosition.x-downX>=500)
        {
            // Keep these calls paired so the page number and the slots stay on the same page.
            a.cutNum();
            b.cutNum();
        }
        //向下翻
        else if(Input.mousePosition.x-downX<=-500)
        {
            a.addNum();
            b.addNum();
        }
      
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
