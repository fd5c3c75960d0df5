/*
 * Each frame, a left click moves this object to the clicked world point at z 0 and replays the
 * ClickAnim state from its start.
 */
using UnityEngine;

public class ClickAnim : MonoBehaviour
{
    Animator mAnimator;
    Vector3 mousePos;

    // Use this for initialization
    void Start()
    {
        mAnimator = gameObject.GetComponent<Animator>();
    }

    public void IsPlayEnd()
    {
    }

    // Update is called once per frame
    void Update()
    {
        UpdateClickAni();
    }

    public void UpdateClickAni()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //获取鼠标所在的世界坐标系位置
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(mousePos.x, mousePos.y, 0);
            // Normalized time 0 restarts the animation even if it is mid-play.
            mAnimator.Play("ClickAnim", 0, 0);

        }
    }
}
