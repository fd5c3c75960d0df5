/*
 * Forwards custom analytics events to an adapter that is supplied through Init; until then every
 * CustomEvent call is ignored.
 */
using System.Collections.Generic;

#pragma warning disable 1591

public class EXAnalysis
{
    static IAnalysisAdapter m_AnalysisAdapter;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="adapter">外部实现的接口</param>
    public static void Init(IAnalysisAdapter adapter)
    {
        m_AnalysisAdapter = adapter;
    }

    /// <summary>
    /// 自定义分析
    /// </summary>
    /// <param name="eventID">自定义事件ID</param>
    /// <param name="parameters">自定义参数,没有可以传NULL</param>
    public static void CustomEvent(string eventID, Dictionary<string, object> parameters)
    {
        // With no adapter, whether before Init or after Init(null), the event is dropped without
        // error.
        if (m_AnalysisAdapter != null)
        {
            m_AnalysisAdapter.CustomEvent(eventID, parameters);
        }
    }
}
