/*
 * Starts the plugin SDK layer by storing a key and initialising the SDK manager. It then loads
 * three encrypted resource configs, decrypts each with that key and hands it to the matching SDK
 * setup, with the ad setup deferred to a coroutine. A missing config resource skips its setup
 * without error.
 */
using SXChannel;
using SunX;
using SXPluginSDK;
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// EXPluginSDK相关的工具包
/// </summary>
public class EXPluginSDKUtil
{
    static byte[] m_Key;

    public static void Init(string key)
    {
        // Set first because all three config loaders decrypt with this key; the bytes depend on
        // the platform's default encoding.
        m_Key = Encoding.Default.GetBytes(key);

        //只是使用静态类的方法,而不生成对象时,可以使用这种方式保证静态类初始化.
        //初始化sdk管理类,还没有设置其它SDK参数的话,还不能初始化其它SDK
        SXPluginSDKMgr.Init();

        _initOtherSDKCfg();

        _initAnalytics();

        SXDirector.SP.StartCoroutine(delayInitADS());
    }


    /// <summary>
    /// 初始化其它所有SDK的参数
    /// </summary>
    static void _initOtherSDKCfg()
    {
        TextAsset text = Resources.Load<TextAsset>("SXOtherSDKCfg");
        if (text == null)
        {
            return;
        }
        SXPluginSDKMgr.InitOtherSDK(SXEncrypt.DecryptToString(text.bytes, m_Key));
        SXDirector.EscapeButtonMethod += SXPluginSDKMgr.ExiteGame;
    }

    /// <summary>
    /// 初始化Analytics
    /// </summary>
    static void _initAnalytics()
    {
        TextAsset text = Resources.Load<TextAsset>("SXAnalyticsCfg");
        if (text == null)
        {
            return;
        }
        SXPluginSDKMgr.InitAnalysis(SXEncrypt.DecryptToString(text.bytes, m_Key));
        EXAnalysis.Init(new EXAnalysisAdpater());
    }

    static IEnumerator delayInitADS()
    {
        // Runs 0.1 s after Init returns, so any ad setup the caller does synchronously happens
        // before this one.
        yield return new WaitForSeconds(0.1f);
        TextAsset text = Resources.Load<TextAsset>("SXADSCfg");
        if (text != null)
        {
            var cfg = SXEncrypt.DecryptToString(text.bytes, m_Key);
            var adapter = new SXAdsToEXAdsAdpater();
            adapter.Init(cfg, 1f / SXDirector.SP.UIScale, UnityEngine.Application.platform != RuntimePlatform.Android);
            EXADSManager.Init(adapter);
        }
    }
}
