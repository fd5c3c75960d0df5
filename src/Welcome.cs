/*
 * Title screen. It sets the sound toggle from the save and, when none exists yet, adds the
 * achievement popup layout under the first canvas matcher. It offers buttons to stage select, to a
 * fixed level scene and to sound muting.
 */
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
        m_SoundToggle.isDisable = SXSingleton<EXUserDataManager>.SP.IsSound;
        m_SoundToggle.onClick.AddListener(onClickSound);

        List<SXCanvasMatch> canvasMatches = new List<SXCanvasMatch>();
        canvasMatches.AddRange(Object.FindObjectsOfType<SXCanvasMatch>());

        List<AchievementCard> achievementCards = new List<AchievementCard>();
        achievementCards.AddRange(Object.FindObjectsOfType<AchievementCard>());
        if(achievementCards.Count == 0)
        {
            Debug.Log("添加成就弹窗");
            // Needs at least one SXCanvasMatch in the scene, because index 0 is read.
            Instantiate(Resources.Load<GameObject>("AchievementLayout"),canvasMatches[0].transform);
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

    void onClickSound(bool isMuted)
    {
        SXSingleton<EXUserDataManager>.SP.IsSound = isMuted;
        int volume = isMuted ? 0 : 100;
        SXAudioManager.SP.MusicVolume = volume;
        SXAudioManager.SP.SoundVolume = volume;
        // This setter also sets IsSound from the volume, 0 to true and 100 to false, which agrees
        // with isMuted. Neither setter saves, so the save is made explicitly.
        SXSingleton<EXUserDataManager>.SP.SoundVolume = volume;
        SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }
}
