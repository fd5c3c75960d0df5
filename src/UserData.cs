using System.Collections.Generic;

public class UserData
{
    /// <summary>
    /// 是否第一次进入游戏
    /// </summary>
    public bool IsFirst;
    /// <summary>
    /// 是否完成了 数字箱子 新手引导 连线界面 的新手指引
    /// </summary>
    public bool IsGuide;
    /// <summary>
    /// 音量大小
    /// </summary>
    public int SoundVolume;

    /// <summary>
    /// True means muted: it is set when the volume is zero or below, and on the welcome screen
    /// toggle.
    /// </summary>
    public bool IsSound;

    public Dictionary<string,UserLevelData> Levels;

    public List<int> Achievements;

    public List<int> readAchi;

    public List<string> completeStage;
}
