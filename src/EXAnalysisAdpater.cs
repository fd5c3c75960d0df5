/*
 * Forwards custom analytics events, with their parameters unchanged, to the SX plugin's analysis
 * plugin.
 */
using SXPluginSDK;
using System.Collections.Generic;

public class EXAnalysisAdpater : IAnalysisAdapter
{
    public void CustomEvent(string eventID, Dictionary<string, object> parameters)
    {
        SXPluginSDKMgr.SXAnalysisPlugin.CustomEvent(eventID, parameters);
    }
}
