/*
 * Snaps a horizontal ScrollRect to the nearest page when OnScrollUp is called, taking each child
 * of its content as one evenly spaced page.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Renvelix
{
    /// <summary>
    /// 分页滑动：content的每个子物体为一页，松手时吸附到最近的一页
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class FScrollPage : MonoBehaviour
    {
        public void OnScrollUp()
        {
            ScrollRect scrollRect = GetComponent<ScrollRect>();
            int pageCount = scrollRect.content.childCount;
            if (pageCount < 2)
            {
                scrollRect.horizontalNormalizedPosition = 0;
                return;
            }
            float step = 1f / (pageCount - 1);
            // With 5 pages the step is 0.25, so a position of 0.6 gives 2.4 steps, rounds to page
            // 2 and settles at 0.5.
            scrollRect.horizontalNormalizedPosition = Mathf.RoundToInt(scrollRect.horizontalNormalizedPosition / step) * step;
        }
    }
}
