// Stand-in for PlayMaker (HutongGames.PlayMaker): state machines, states, actions and events, built in code by a host.
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class FsmEvent
    {
        public FsmEvent(string name) { Name = name; }

        public string Name { get; }
    }

    public class FsmEventTarget
    {
        /// <summary>
        /// This stub knows only two targets; PlayMaker's enum has more, such as GameObject and
        /// BroadcastAll.
        /// </summary>
        public enum EventTarget
        {
            Self,
            FSMComponent
        }

        public EventTarget target;
        public PlayMakerFSM fsmComponent;
    }

    public class FsmState
    {
        public FsmState(string name) { Name = name; }

        public string Name { get; }
        public List<FsmStateAction> Actions { get; } = new List<FsmStateAction>();

        /// <summary>Event name to the name of the next state.</summary>
        public Dictionary<string, string> Transitions { get; } = new Dictionary<string, string>();
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; internal set; }
        public FsmState State { get; internal set; }
        public bool Finished { get; internal set; }

        public GameObject Owner { get { return Fsm.GameObject; } }
        public virtual void Awake() { }
        public virtual void Reset() { }
        public virtual void OnEnter() { }
        public virtual void OnExit() { }
        public virtual void OnUpdate() { }
        /// <summary>
        /// Finish here only stops OnUpdate calls; unlike PlayMaker, no FINISHED event is sent once
        /// every action of the state has finished, so no transition follows from it.
        /// </summary>
        public void Finish() { Finished = true; }
        public void LogWarning(string text) { Debug.LogWarning(text); }

        /// <summary>True eats the event: the state's transition is not followed.</summary>
        public virtual bool Event(FsmEvent fsmEvent) { return false; }
    }

    public class Fsm
    {
        readonly PlayMakerFSM m_Owner;
        FsmState m_Active;
        int m_Switches;

        internal Fsm(PlayMakerFSM owner) { m_Owner = owner; }

        public string Name { get; set; } = "FSM";
        public List<FsmState> States { get; } = new List<FsmState>();
        public string StartState { get; set; }
        public bool RestartOnEnable { get; set; } = true;
        public bool Initialized { get; private set; }
        public FsmVariables Variables { get; } = new FsmVariables();

        public GameObject GameObject { get { return m_Owner.gameObject; } }
        public string ActiveStateName { get { return m_Active?.Name; } }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            if (ownerDefault == null || ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner) return GameObject;
            return ownerDefault.GameObject?.Value;
        }

        /// <summary>Before the start it only moves the start state.</summary>
        public void SetState(string stateName)
        {
            if (!Initialized)
            {
                StartState = stateName;
                return;
            }
            FsmState next = States.Find(s => s.Name == stateName);
            if (next == null)
            {
                Debug.LogWarning("Fsm " + Name + ": no state " + stateName);
                return;
            }
            Exit();
            enter(next);
        }

        public void Event(string eventName)
        {
            Event(eventName == null ? null : new FsmEvent(eventName));
        }

        public void Event(FsmEventTarget eventTarget, FsmEvent fsmEvent)
        {
            bool self = eventTarget == null || eventTarget.target == FsmEventTarget.EventTarget.Self;
            PlayMakerFSM to = self ? m_Owner : eventTarget.fsmComponent;
            to?.Fsm.Event(fsmEvent);
        }

        /// <summary>Offered to the active state's actions first, then its transition is followed.</summary>
        public void Event(FsmEvent fsmEvent)
        {
            FsmState state = m_Active;
            if (fsmEvent == null || state == null) return;
            int switches = m_Switches;
            foreach (FsmStateAction action in state.Actions.ToArray())
            {
                if (action.Event(fsmEvent) || switches != m_Switches) return;
            }
            // Only the active state's own transitions are looked up; PlayMaker also follows global
            // transitions, which this stub lacks.
            if (state.Transitions.TryGetValue(fsmEvent.Name, out string next))
            {
                SetState(next);
            }
        }

        internal void Start()
        {
            if (Initialized) return;
            foreach (FsmState state in States)
            {
                foreach (FsmStateAction action in state.Actions)
                {
                    action.Fsm = this;
                    action.State = state;
                    action.Awake();
                }
            }
            Initialized = true;
            Restart();
        }

        internal void Restart()
        {
            if (StartState != null)
            {
                SetState(StartState);
            }
        }

        /// <summary>
        /// Only OnUpdate is driven here; PlayMaker also calls actions' OnFixedUpdate and
        /// OnLateUpdate when they ask for them.
        /// </summary>
        internal void Update()
        {
            FsmState state = m_Active;
            if (state == null) return;
            int switches = m_Switches;
            foreach (FsmStateAction action in state.Actions.ToArray())
            {
                if (!action.Finished)
                {
                    action.OnUpdate();
                }
                if (switches != m_Switches) return;
            }
        }

        internal void Exit()
        {
            FsmState state = m_Active;
            m_Active = null;
            m_Switches++;
            if (state != null)
            {
                foreach (FsmStateAction action in state.Actions.ToArray())
                {
                    action.OnExit();
                }
            }
        }

        /// <summary>Stops entering the rest when an action changed the state meanwhile.</summary>
        void enter(FsmState state)
        {
            m_Active = state;
            int switches = ++m_Switches;
            foreach (FsmStateAction action in state.Actions)
            {
                action.Finished = false;
            }
            foreach (FsmStateAction action in state.Actions.ToArray())
            {
                action.OnEnter();
                if (switches != m_Switches) return;
            }
        }
    }

    public static class ActionHelpers
    {
        /// <summary>The FSM on go with that name, or its first FSM when the name is empty.</summary>
        public static PlayMakerFSM GetGameObjectFsm(GameObject go, string fsmName)
        {
            if (go == null) return null;
            foreach (PlayMakerFSM fsm in go.GetComponents<PlayMakerFSM>())
            {
                if (string.IsNullOrEmpty(fsmName) || fsm.FsmName == fsmName) return fsm;
            }
            return null;
        }
    }
}

/// <summary>The component that runs one Fsm on its game object.</summary>
public class PlayMakerFSM : MonoBehaviour
{
    readonly Fsm m_Fsm;

    public PlayMakerFSM() { m_Fsm = new Fsm(this); }

    public Fsm Fsm { get { return m_Fsm; } }
    public string FsmName { get { return m_Fsm.Name; } set { m_Fsm.Name = value; } }
    public FsmVariables FsmVariables { get { return m_Fsm.Variables; } }
    public string ActiveStateName { get { return m_Fsm.ActiveStateName; } }

    public void SetState(string stateName) { m_Fsm.SetState(stateName); }
    public void SendEvent(string eventName) { m_Fsm.Event(eventName); }
    void Start() { m_Fsm.Start(); }
    void Update() { m_Fsm.Update(); }

    /// <summary>With RestartOnEnable the state is left on disable and the start state entered again on enable.</summary>
    void OnEnable()
    {
        if (m_Fsm.Initialized && m_Fsm.RestartOnEnable)
        {
            m_Fsm.Restart();
        }
    }

    void OnDisable()
    {
        if (m_Fsm.Initialized && m_Fsm.RestartOnEnable)
        {
            m_Fsm.Exit();
        }
    }
}

public class PlayMakerGlobals
{
    public static PlayMakerGlobals Instance { get; } = new PlayMakerGlobals();
    public FsmVariables Variables { get; } = new FsmVariables();
}
