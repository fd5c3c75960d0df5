using System.Collections.Generic;
using SunX;
using UnityEngine;
using UnityEngine.UI;

public class Welcome : MonoBehaviour
{
    [SerializeField]
    SXButtonToggle m_SoundToggle;

    void Start()
    {
        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        // The toggle's disabled state follows the muted flag.
        m_SoundToggle.isDisable = SXSingleton<EXUserDataManager>.SP.IsSound;
        m_SoundToggle.onClick.AddListener(onClickSound);

        List<SXCanvasMatch> lists = new List<SXCanvasMatch>();
        // Assumes at least one SXCanvasMatch exists, because the popup is parented to the first
        // one found.
        lists.AddRange(Object.FindObjectsOfType<SXCanvasMatch>());

        List<AchievementCard> achievenmentCard = new List<AchievementCard>();
        achievenmentCard.AddRange(Object.FindObjectsOfType<AchievementCard>());
        // Creates the achievement popup only if none exists, so scenes that reuse it do not get a
        // second copy.
        if(achievenmentCard.Count == 0)
        {
            Debug.Log("添加成就弹窗");
            Instantiate(Resources.Load<GameObject>("AchievementLayout"),lists[0].transform);
        }
    }



    public void ClickStart()
    {

       SXDirector.SP.LoadScene("StageScene");
    }

    public void ClickOpen()
    {
        SXDirector.SP.LoadScene("Level0");
    }

    void onClickSound(bool b)
    {
        SXSingleton<EXUserDataManager>.SP.IsSound = b;
        // Muting sets volume 0 and unmuting sets 100; the SoundVolume setter then sets IsSound
        // from the volume again.
        int volume = b ? 0 : 100;
        SXAudioManager.SP.MusicVolume = volume;
        SXAudioManager.SP.SoundVolume = volume;
        SXSingleton<EXUserDataManager>.SP.SoundVolume = volume;
        SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }
}
