/*
 * Registry that maps PlayMakerFSM components to their Fsm, so a state change can be requested by
 * component.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;
public class EXFsmController : MonoBehaviour
{
    static EXFsmController m_SP;
    Dictionary<PlayMakerFSM, Fsm> m_Maps;

    public static EXFsmController SP
    {
        get { return m_SP; }
    }
    void Awake()
    {
        m_Maps = new Dictionary<PlayMakerFSM, Fsm>(64);
        // SP is the most recently awakened instance and stays null until one awakens.
        m_SP = this;
    }

    public void AddFsm(PlayMakerFSM pmFSM)
    {
        // Dictionary.Add throws if the same component is registered twice.
        m_Maps.Add(pmFSM, pmFSM.Fsm);
    }

    public void RemoveFsm(PlayMakerFSM pmFSM)
    {
        if(m_Maps.ContainsKey(pmFSM))
        {
            m_Maps.Remove(pmFSM);
        }
    }

    public void ChangeFSMState(PlayMakerFSM pmFSM, string stateName)
    {
        Fsm fsm = null;
        if(m_Maps.TryGetValue(pmFSM,out fsm))
        {
            // Components that were never registered are ignored.
            fsm.SetState(stateName);
        }
    }
}
