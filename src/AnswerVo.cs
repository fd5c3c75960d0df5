/*
 * Config row for one level's answer: a tip image name and per-language text, keyed by level ID.
 */
using System.Collections.Generic;
using SunX;
/// <summary>
/// 答案配置Vo
/// </summary>
public class AnswerVo : ITabItemWith1Key<int>
{
    public int LevelID;
    public string TipImg;
    /// <summary>
    /// 多语言表 文本
    /// </summary>
    public Dictionary<string, string> LangTxt;

    public int GetKey1()
    {
        return LevelID;
    }

    /// <summary>
    /// Unknown languages fall back to the "en" entry, which must exist or the indexer throws
    /// KeyNotFoundException.
    /// </summary>
    public string GetLang(string lang)
    {
        string txt;
        if(LangTxt.TryGetValue(lang,out txt))
        {
            return txt;
        }
        else
        {
            return LangTxt["en"];
        }
    }
}
