/*
 * Plain data holder for one scrolled item: its RectTransform, a count ID, and current and previous
 * positions, all set by the constructor.
 */
using UnityEngine;
namespace Renvelix
{
    public class RenvelixScollObject
    {
        public RectTransform rectTransform;
        public int countID;
        public Vector2 postion;
        public Vector2 lastpostion;

        public RenvelixScollObject(RectTransform rt, int countid, Vector2 pos, Vector2 lpos)
        {
            rectTransform = rt;
            countID = countid;
            postion = pos;
            lastpostion = lpos;
        }
    }
}
