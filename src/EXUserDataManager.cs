/*
 * Owns the player's save. Init registers a save handler, then either loads the JSON save file or
 * builds a fresh save with the first levels unlocked. The members read and change the in-memory
 * UserData, and most changes call the handler, which writes the whole object back as JSON. Level
 * unlocking follows the configured add mode and records which level IDs should play unlock and win
 * animations.
 */
using LitJson;
using System.Collections.Generic;
using SunX;
using UnityEngine;

public class EXUserDataManager : SXSingleton<EXUserDataManager>
{
    string m_DataName;
    UserData m_UserData;
    List<string> m_LevelLockAnimates;
    string m_CurLevelWinAnimate;

    /// <summary>
    /// 初始化用户数据
    /// </summary>
    /// <param name="dataName">数据名</param>
    public void Init(string dataName = null)
    {
        // The setters below save through this handler tag, so it must be registered before any of
        // them runs.
        SXExecuteMgr.SP.RegisterHandler(EXExecuteTag.SaveUserData, exeSaveUserData);
        m_LevelLockAnimates = new List<string>(30);
        if (string.IsNullOrEmpty(dataName))
        {
            m_DataName = "UserData.sunx";
        }
        else
        {
            m_DataName = dataName + ".sunx";
        }


        string id = Application.identifier;
        SXSaveData.SP.Init(id);

        if (SXSaveData.SP.isExists(m_DataName))
        {
            createUserData();
        }
        else
        {
            firstInit();
        }
    }

    public int SoundVolume
    {
        get { return m_UserData.SoundVolume; }
        set
        {
            m_UserData.SoundVolume = value;
            // IsSound becomes true exactly when the volume is zero or below, so it acts as a muted
            // flag: 0 sets it true and 60 sets it false. Neither property saves by itself.
            m_UserData.IsSound = value <= 0;
        }
    }

    public bool IsSound
    {
        get { return m_UserData.IsSound; }
        set { m_UserData.IsSound = value; }
    }

    #region 成就

    /// <summary>
    /// 首次进入游戏（游戏数据第一次创建是）
    /// </summary>
    public bool IsFrist
    {
        get
        {
            return m_UserData.IsFirst;
        }
        set
        {
            // Once IsFirst is false, the setter ignores every value and does not save, so the flag
            // cannot return to true.
            if (!m_UserData.IsFirst)  // 表示以前设置过
            {
                return;
            } 
            m_UserData.IsFirst = value;
            SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }


    /// <summary>
    /// 是否完整的新手引导
    /// </summary>
    public bool IsGuide
    {
        get
        {
            return m_UserData.IsGuide;
        }
        set
        {
            // The reverse of IsFrist: once IsGuide is true it stays true, and further sets are
            // ignored.
            if (m_UserData.IsGuide)
            {
                return;
            } 
            m_UserData.IsGuide = value;
            SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
        }
    }

    /// <summary>
    /// Level IDs unlocked during this session, added by addNextLevel or addFixedNum and removed
    /// when that level is passed; the list is not saved.
    /// </summary>
    public List<string> LevelLockAnimates
    {
        get
        {
            return m_LevelLockAnimates;
        }
    }

    public string CurLevelWinAnimate
    {
        get
        {
            return m_CurLevelWinAnimate;
        }
    }

    public void ClearCurLevelWinAnimate()
    {
        m_CurLevelWinAnimate = null;
    }

    /// <summary>
    /// 获取关卡数据
    /// </summary>
    public UserLevelData GetLevelData(string levelID)
    {
        if (m_UserData.Levels.TryGetValue(levelID, out UserLevelData userLevelData))
        {
            // Returns a copy, so changes by the caller do not reach the saved data; use the Change
            // methods to modify a level.
            return userLevelData.Clone();
        }
        return null;
    }

    /// <summary>
    /// 检查成就是否达成
    /// </summary>
    public bool IsAchievement(int ID)
    {
        return m_UserData.Achievements.Contains(ID);
    }

    public bool isReadAchievement(int ID)
    {
        return m_UserData.readAchi.Contains(ID);
    }

    public bool isstageComplete(string ID)
    {
        return m_UserData.completeStage.Contains(ID);
    }

    /// <summary>
    /// 解锁成就
    /// </summary>
    public void SetAchievement(int ID)
    {
        m_UserData.Achievements.Add(ID);
        SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }

    public void readAchievement(int ID)
    {
        m_UserData.readAchi.Add(ID);
        SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }

    public void addCompleteStage(string ID)
    {
        m_UserData.completeStage.Add(ID);
        SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
    }

    #endregion

    /// <summary>
    /// 使用提示
    /// </summary>
    /// <param name="levelID"></param>
    public void ChangeLevelDataTip(string levelID)
    {
      
        // A level ID that is not in the save is ignored, with no flag set, no event raised and no
        // save.
        if (m_UserData.Levels.TryGetValue(levelID, out UserLevelData userLevelData))
        {
            userLevelData.IsTip = true;
            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateTipBtn);
            SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
            
        }
    }

    public void ChangeLevelDataAnswer(string levelID)
    {
        if (m_UserData.Levels.TryGetValue(levelID, out UserLevelData userLevelData))
        {
            userLevelData.IsAnswer = true;

            SXEventManager.SP.ExecuteEvent(EXEvent.EXUI_GameUI_UpdateTipBtn);

            SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);
            
        }
        
    }

    /// <summary>
    /// 解锁关卡
    /// </summary>
    /// <param name="levelID">解锁的关卡ID</param>
    public void ChangeLevelDataType(string levelID)
    {
        if (m_UserData.Levels.TryGetValue(levelID, out UserLevelData userLevelData))
        {
            // Only a level that is unlocked but not yet passed advances, so a repeat win on a
            // passed level unlocks nothing more and saves nothing.
            if (StageItem.LockType_None == userLevelData.Type)
            {
                userLevelData.Type = StageItem.LockType_Pass;
                // The new level is added before the save below, so both changes are written
                // together.
                addLevelData(levelID);
                m_CurLevelWinAnimate = userLevelData.ID;
                // The passed level no longer needs its unlock animation and becomes the pending
                // win animation until ClearCurLevelWinAnimate.
                m_LevelLockAnimates.Remove(userLevelData.ID);

                SXExecuteMgr.SP.ExecuteHandler(EXExecuteTag.SaveUserData);

                EXAnalysis.CustomEvent("解锁关卡" + levelID, null);

                
            }
        }
    }


    /// <summary>
    /// 每次解锁关卡之后解锁新关卡
    /// </summary>
    void addLevelData(string levelID)
    {
        switch (EXConfig.SP.Type)
        {
            case EXLevelAddType.NextLevel:
                addNextLevel(levelID);
                break;
            case EXLevelAddType.FixedNum:
                addFixedNum();
                break;
        }
    }

    void addNextLevel(string levelID)
    {
        // Unlocks the level named by NextID, where an empty NextID marks the last level. A config
        // must exist for levelID, and NextID must not already be in the save, because
        // Dictionary.Add rejects a duplicate key.
        LevelVo vo = SXSingleton<LevelVoCfgMgr>.SP.GetConfig(levelID);
        if (string.IsNullOrEmpty(vo.NextID))
        {
            return;
        }
        UserLevelData userLevelData = new UserLevelData();
        userLevelData.ID = vo.NextID;
        userLevelData.Type = StageItem.LockType_None;
        m_UserData.Levels.Add(userLevelData.ID, userLevelData);
        m_LevelLockAnimates.Add(userLevelData.ID);
    }

    void addFixedNum()
    {
        var lists = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;
        int totalCount = lists.Count;
        // Nothing is left to unlock once the save holds as many levels as the config.
        if (m_UserData.Levels.Count >= totalCount)
        {
            return;
        }

        string levelID;
        // Unlocks one level per call: the first configured level, in list order, that the save
        // lacks. With levels A, B and C and only A and C saved, B is added.
        for (int i = 0; i < totalCount; i++)
        {
            levelID = lists[i].ID;
            if (!m_UserData.Levels.ContainsKey(levelID))
            {
                UserLevelData userLevelData = new UserLevelData();
                userLevelData.ID = levelID;
                userLevelData.Type = StageItem.LockType_None;
                m_UserData.Levels.Add(userLevelData.ID, userLevelData);
                m_LevelLockAnimates.Add(userLevelData.ID);
                return;
            }
        }
    }

    void firstInit()
    {
        m_UserData = new UserData();
        m_UserData.IsFirst = true;
        m_UserData.SoundVolume = 60;
        m_UserData.Levels = new Dictionary<string, UserLevelData>();
        m_UserData.Achievements = new List<int>(200);
        m_UserData.readAchi = new List<int>(200);
        m_UserData.completeStage = new List<string>(200);

        //获取配置中心要初始化解锁的关卡数
        int openNum = 1;
        // NextLevel mode starts with one open level, while FixedNum opens OpenLevelNum levels;
        // that number must not exceed the configured level count, because lists is indexed
        // directly.
        if (EXConfig.SP.Type == EXLevelAddType.FixedNum)
        {
            openNum = EXConfig.SP.OpenLevelNum;
        }

        var lists = SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists;
        UserLevelData userLevelData;
        for (int i = 0; i < openNum; i++)
        {
            userLevelData = new UserLevelData();
            userLevelData.ID = lists[i].ID;
            userLevelData.Type = StageItem.LockType_None;
            m_UserData.Levels.Add(userLevelData.ID, userLevelData);
        }
        // Written at once so the next launch finds the file and takes the load path.
        exeSaveUserData();
    }

    void createUserData()
    {
        string data = SXSaveData.SP.ReadData(m_DataName);
        m_UserData = LitJson.JsonMapper.ToObject<UserData>(data);


        // A set IsSound means muted, so both audio channels are zeroed; otherwise both use the
        // saved volume.
        if (m_UserData.IsSound)
        {
            SXAudioManager.SP.MusicVolume = 0;
            SXAudioManager.SP.SoundVolume = 0;
        }
        else
        {
            SXAudioManager.SP.MusicVolume = m_UserData.SoundVolume;
            SXAudioManager.SP.SoundVolume = m_UserData.SoundVolume;
        }
    }

    void exeSaveUserData()
    {
        string data = LitJson.JsonMapper.ToJson(m_UserData);
        SXSaveData.SP.WriteData(m_DataName, data);
    }
}
