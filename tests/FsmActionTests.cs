using System;
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class FsmActionTests
{
    sealed class Heard : FsmStateAction
    {
        public int Count;

        public override bool Event(FsmEvent fsmEvent)
        {
            Count++;
            return true;
        }
    }

    static PlayMakerFSM Fsm(GameObject go, string start, params FsmState[] states)
    {
        var fsm = go.AddComponent<PlayMakerFSM>();
        fsm.Fsm.States.AddRange(states);
        fsm.Fsm.StartState = start;
        return fsm;
    }

    [Fact]
    public void ScheduleTicksAfterItsDelayEveryIntervalNotWhilePausedNorAfterItsObjectIsDestroyed()
    {
        var heard = new Heard();
        GameObject bomb = null;
        PlayMakerFSM ctrl = null;
        Host.Load("FsmSchedule", () =>
        {
            bomb = new GameObject("Bomb");
            Fsm(bomb, "Tick", new FsmState("Tick")
            {
                Actions = { new EXSchedule { ID = 1, Interval = 1f, Delay = 2f, Event = new FsmEvent("Tick") }, heard }
            }).Fsm.RestartOnEnable = false;
            var target = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = bomb };
            ctrl = Fsm(new GameObject("Ctrl"), "Idle",
                new FsmState("Idle") { Transitions = { { "Pause", "Pause" } } },
                new FsmState("Pause") { Actions = { new EXSchedulePause { gameObject = target, ID = 1 } }, Transitions = { { "Resume", "Resume" } } },
                new FsmState("Resume") { Actions = { new EXScheduleResume { gameObject = target, ID = 1 } } });
        });

        Host.Frames(3, 0.5f);
        Assert.Equal(0, heard.Count);
        Host.Frames(1, 0.5f);
        Assert.Equal(1, heard.Count);
        Host.Frames(1, 0.5f);
        Assert.Equal(1, heard.Count);
        Host.Frames(1, 0.5f);
        Assert.Equal(2, heard.Count);

        ctrl.SendEvent("Pause");
        Host.Frames(3, 1f);
        Assert.Equal(2, heard.Count);
        ctrl.SendEvent("Resume");
        Host.Frames(1, 1f);
        Assert.Equal(3, heard.Count);

        UnityEngine.Object.Destroy(bomb);
        Host.Frames();
        Host.Frames(3, 1f);
        Assert.Equal(3, heard.Count);
    }

    [Fact]
    public void ClickEventMovesItsStateOnAClickAndIgnoresClicksAfterTheStateExits()
    {
        GameObject door = null;
        PlayMakerFSM fsm = null;
        Host.Load("FsmClick", () =>
        {
            Host.MainCamera();
            door = new GameObject("Door");
            fsm = Fsm(door, "Shut",
                new FsmState("Shut") { Actions = { new EXClickEvent { Event = new FsmEvent("Open") } }, Transitions = { { "Open", "Open" } } },
                new FsmState("Open") { Transitions = { { "Open", "Broken" } } },
                new FsmState("Broken"));
        });

        Host.Click(door);
        Assert.Equal("Open", fsm.ActiveStateName);
        Host.Click(door);
        Assert.Equal("Open", fsm.ActiveStateName);
    }

    [Fact]
    public void AudioPlayStartsALoopOnceAfterItsDelayAndStopsItOnExit()
    {
        var clip = Resources.Load<AudioClip>("sound/win");
        Func<int> loops = () => Array.FindAll(SXAudioManager.SP.GetComponents<AudioSource>(), s => s.clip == clip && s.loop && s.isPlaying).Length;
        PlayMakerFSM fsm = null;
        Host.Load("FsmAudio", () =>
        {
            fsm = Fsm(new GameObject("Radio"), "Wait",
                new FsmState("Wait") { Actions = { new EXAudioPlay { audioClip = clip, isLoop = true, delayTime = 1f, stopOnExit = false } }, Transitions = { { "On", "On" } } },
                new FsmState("On") { Actions = { new EXAudioPlay { audioClip = clip, isLoop = true, delayTime = 0f, stopOnExit = true } }, Transitions = { { "Off", "Off" } } },
                new FsmState("Off"));
        });

        Assert.Equal(0, loops());
        Host.Frames(1, 1f);
        Assert.Equal(1, loops());
        fsm.SendEvent("On");
        Assert.Equal(1, loops());
        fsm.SendEvent("Off");
        Assert.Equal(0, loops());
    }
}
