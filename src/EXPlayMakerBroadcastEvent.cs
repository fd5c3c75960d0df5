/*
 * Relays a named event to the PlayMaker state machine assigned in the inspector.
 */
using UnityEngine;

public class EXPlayMakerBroadcastEvent : MonoBehaviour
{
    [SerializeField]
    private PlayMakerFSM m_PlayMakerFSM = null;

    public void SendEvent(string eventName)
    {
        m_PlayMakerFSM.SendEvent(eventName);
    }
}
