/*
 * Shows a pop-up card for a newly earned achievement and opens the achievement scene when the card
 * is tapped. Start makes the image clickable and subscribes JudgeAchievement to "QLAchievement".
 * That handler takes the pending entry from AchievementMgr, so each earned achievement shows the
 * card at most once.
 */
using DG.Tweening;
using SunX;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AchievementCard : MonoBehaviour
{
    [SerializeField]
    Image m_Img;

    void Start()
    {
        m_Img.raycastTarget = true;
        m_Img.gameObject.AddComponent<SXEventTriggerListener>().OnClick += onClickImg;
        SXEventManager.SP.AddEvent("QLAchievement", JudgeAchievement, this);
    }

    public void JudgeAchievement(string tag, params object[] args)
    {
        Debug.Log("触发成就");
        AchievementVo vo = SXSingleton<AchievementMgr>.SP.GetAchievementVo();
        if (vo != null)
        {
            Debug.Log("触发成就弹窗");
            ChangeImg(vo.Path);
            PlayTween();
        }
    }


    private void onClickImg(GameObject go, PointerEventData eventData)
    {
        SXDirector.SP.LoadScene("AchievementScene");
        SXDirector.SP.StartCoroutine(delayClose());
    }

    private void ChangeImg(string path)
    {
        m_Img.overrideSprite = Resources.Load<Sprite>(path);
    }

    private void PlayTween()
    {
        // The first tween slides the card to x = -200 from 0.05 s to 0.55 s. The second slides it
        // back to 0 from 2 s to 2.5 s, so the card rests in view for about 1.45 s.
        transform.DOLocalMoveX(-200, 0.5f).SetDelay(0.05f).SetEase(Ease.OutQuart).Play();
        transform.DOLocalMoveX(0, 0.5f).SetDelay(2f).SetEase(Ease.OutQuart).Play();
    }

    System.Collections.IEnumerator delayClose()
    {
        yield return new WaitForEndOfFrame();
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestoryAll);

    }

}
