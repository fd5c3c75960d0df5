/*
 * Contract for a backend that records a named event with its parameters.
 */
using System.Collections.Generic;

/// <summary>
/// EXAnalysis的统计适配接口
/// </summary>
public interface IAnalysisAdapter
{
    void CustomEvent(string eventID, Dictionary<string, object> parameters);
}
