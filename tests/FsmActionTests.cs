/*
 * Tests the game's custom PlayMaker actions by building FSMs in code in a scene loaded through
 * Host.Load. The tests then send events and advance with Host.Frames, read in the traces below as
 * a frame count and seconds per frame. Heard sits in a state and counts the events that reach it,
 * which measures how often EXSchedule fires. The cases cover scheduled events with pause and
 * resume, click events, looping audio, switching other FSMs' states, and animator, self-destroy
 * and 2D distance actions.
 */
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

    [Fact]
    public void ScheduleTicksAfterItsDelayEveryIntervalNotWhilePausedNorAfterItsObjectIsDestroyed()
    {
        var heard = new Heard();
        GameObject bomb = null;
        PlayMakerFSM ctrl = null, clock = null;
        // Clock's id-2 schedule fires Stop after 1 s, landing in Rest, and ExitRemove is off for
        // it. Bomb's id-1 schedule raises Tick 2 s in and then every second, where Heard counts
        // it, and Bomb's FSM does not restart on enable. Ctrl pauses and resumes schedule 1 on
        // Bomb.
        Host.Load("FsmSchedule", () =>
        {
            clock = Host.Fsm(new GameObject("Clock"),
                new FsmState("Run") { Actions = { new EXSchedule { ID = 2, Interval = 1f, Delay = 1f, ExitRemove = false, Event = new FsmEvent("Stop") } }, Transitions = { { "Stop", "Rest" } } },
                new FsmState("Rest") { Transitions = { { "Go", "Run" } } });
            bomb = new GameObject("Bomb");
            Host.Fsm(bomb, new FsmState("Tick")
            {
                Actions = { new EXSchedule { ID = 1, Interval = 1f, Delay = 2f, Event = new FsmEvent("Tick") }, heard }
            }).Fsm.RestartOnEnable = false;
            var target = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = bomb };
            ctrl = Host.Fsm(new GameObject("Ctrl"),
                new FsmState("Idle") { Transitions = { { "Pause", "Pause" } } },
                new FsmState("Pause") { Actions = { new EXSchedulePause { gameObject = target, ID = 1 } }, Transitions = { { "Resume", "Resume" } } },
                new FsmState("Resume") { Actions = { new EXScheduleResume { gameObject = target, ID = 1 } } });
        });

        // In half-second steps: 1.5 s is short of the 2 s delay, 2 s gives tick one, 2.5 s
        // nothing, 3 s tick two, one per 1 s interval.
        Host.Frames(3, 0.5f);
        Assert.Equal(0, heard.Count);
        Host.Frames(1, 0.5f);
        Assert.Equal(1, heard.Count);
        Host.Frames(1, 0.5f);
        Assert.Equal(1, heard.Count);
        Host.Frames(1, 0.5f);
        Assert.Equal(2, heard.Count);

        // Three paused seconds add nothing, and one second after Resume adds exactly one tick, so
        // paused time is not made up afterwards.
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

        // Go re-enters Run, and one second later Stop has fired again.
        clock.SendEvent("Go");
        Assert.Equal("Run", clock.ActiveStateName);
        Host.Frames(1, 1f);
        Assert.Equal("Rest", clock.ActiveStateName);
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
            fsm = Host.Fsm(door,
                new FsmState("Shut") { Actions = { new EXClickEvent { Event = new FsmEvent("Open") } }, Transitions = { { "Open", "Open" } } },
                new FsmState("Open") { Transitions = { { "Open", "Broken" } } },
                new FsmState("Broken"));
        });

        // The first click fires Open and moves Shut to Open; Open's own Open transition would
        // reach Broken, but the second click changes nothing because Shut's EXClickEvent left with
        // its state.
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
            fsm = Host.Fsm(new GameObject("Radio"),
                new FsmState("Wait") { Actions = { new EXAudioPlay { audioClip = clip, isLoop = true, delayTime = 1f, stopOnExit = false } }, Transitions = { { "On", "On" } } },
                new FsmState("On") { Actions = { new EXAudioPlay { audioClip = clip, isLoop = true, delayTime = 0f, stopOnExit = true } }, Transitions = { { "Off", "Off" } } },
                new FsmState("Off") { Transitions = { { "Late", "Late" } } },
                new FsmState("Late") { Actions = { new EXAudioPlay { audioClip = clip, isLoop = true, delayTime = 1f, stopOnExit = true } }, Transitions = { { "Off", "Off" } } });
        });

        // Wait's loop starts only after its 1 s delay. On plays the same clip, yet the count stays
        // 1, and leaving On with stopOnExit stops that loop even though Wait started it with
        // stopOnExit off.
        Assert.Equal(0, loops());
        Host.Frames(1, 1f);
        Assert.Equal(1, loops());
        fsm.SendEvent("On");
        Assert.Equal(1, loops());
        fsm.SendEvent("Off");
        Assert.Equal(0, loops());

        // Late is left before its 1 s delay, so its loop never starts.
        fsm.SendEvent("Late");
        fsm.SendEvent("Off");
        Host.Frames(1, 1f);
        Assert.Equal(0, loops());
    }

    [Fact]
    public void HidingTheParentStopsTheLoopsItsObjectsStarted()
    {
        var clip = Resources.Load<AudioClip>("sound/win");
        GameObject shelf = null;
        Host.OpenLevel("s1", 1, () =>
        {
            shelf = new GameObject("Shelf");
            Host.Fsm(new GameObject("Radio"), new FsmState("On") { Actions = { new EXAudioPlay { audioClip = clip, isLoop = true, delayTime = 0f, stopOnExit = false } } })
                .transform.SetParent(shelf.transform);
        });
        Host.Frames();
        Assert.Contains(SXAudioManager.SP.GetComponents<AudioSource>(), s => s.clip == clip && s.isPlaying);

        // Deactivating Shelf stops the loop that its child Radio started, in the same frame and
        // although stopOnExit is off.
        shelf.SetActive(false);
        Assert.DoesNotContain(SXAudioManager.SP.GetComponents<AudioSource>(), s => s.clip == clip && s.isPlaying);
    }

    [Fact]
    public void StateActionsSwitchOtherFsmsAndKeepTheirStateWhenAsked()
    {
        PlayMakerFSM door = null, lamp = null, fan = null;
        Host.Load("FsmStates", () =>
        {
            // Supplies EXFsmController.SP, used at the end of the test.
            new GameObject("Controller").AddComponent<EXFsmController>();
            lamp = Host.Fsm(new GameObject("Lamp"), new FsmState("Off"), new FsmState("On"), new FsmState("Broken"));
            fan = Host.Fsm(new GameObject("Fan"), new FsmState("Off"), new FsmState("Spin"));
            door = Host.Fsm(new GameObject("Door"),
                new FsmState("Shut") { Actions = { new EXInitState(), new EXAnimatorEventToState { FsmComponent = lamp, StateName = "On", listenerEvent = "Opened", eatEvents = true } }, Transitions = { { "Opened", "Open" }, { "Creak", "Open" } } },
                new FsmState("Open") { Actions = { new EXFsmChangeState { FsmComponent = fan, StateName = "Spin" } } });
            EXHelpUtils.ChangeFSMState(lamp, "Broken");
        });
        Assert.Equal("Broken", lamp.ActiveStateName);

        // Opened is caught by EXAnimatorEventToState, which turns Lamp On and, with eatEvents,
        // keeps Door in Shut; Creak is not caught, so Door opens and EXFsmChangeState spins Fan.
        door.SendEvent("Opened");
        Assert.Equal("On", lamp.ActiveStateName);
        Assert.Equal("Shut", door.ActiveStateName);
        door.SendEvent("Creak");
        Assert.Equal("Open", door.ActiveStateName);
        Assert.Equal("Spin", fan.ActiveStateName);

        // After both objects are toggled, Door, whose Shut state ran EXInitState, is still Open,
        // while Fan is back in its first state, Off.
        door.gameObject.SetActive(false);
        door.gameObject.SetActive(true);
        fan.gameObject.SetActive(false);
        fan.gameObject.SetActive(true);
        Assert.Equal("Open", door.ActiveStateName);
        Assert.Equal("Off", fan.ActiveStateName);

        // The controller's ChangeFSMState leaves Fan alone until AddFsm registers it; EXHelpUtils
        // switches Fan without that step.
        EXFsmController.SP.ChangeFSMState(fan, "Spin");
        Assert.Equal("Off", fan.ActiveStateName);
        EXFsmController.SP.AddFsm(fan);
        EXFsmController.SP.ChangeFSMState(fan, "Spin");
        Assert.Equal("Spin", fan.ActiveStateName);
        EXHelpUtils.ChangeFSMState(fan, "Off");
        Assert.Equal("Off", fan.ActiveStateName);
    }

    [Fact]
    public void AnimatorStopDestroySelfAndDistanceActions()
    {
        Animator anim = null;
        GameObject crate = null;
        var a = new FsmVector3 { Value = Vector3.zero };
        var b = new FsmVector3 { Value = new Vector3(3, 4, 9) };
        var distance = new FsmFloat();
        PlayMakerFSM fsm = null;
        Host.Load("FsmAnimator", () =>
        {
            anim = new GameObject("Chest").AddComponent<Animator>();
            crate = new GameObject("Crate");
            var chest = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = anim.gameObject };
            fsm = Host.Fsm(crate,
                new FsmState("Measure") { Actions = { new EXVector2Distance { oneVariable = a, towVariable = b, storeDistance = distance, everyFrame = true } }, Transitions = { { "Stop", "Stop" } } },
                new FsmState("Stop") { Actions = { new EXAnimatorStop { gameObject = chest, stateName = "Open", layer = new FsmInt(), normalizedTime = 0.5f } }, Transitions = { { "Start", "Start" } } },
                new FsmState("Start") { Actions = { new EXAnimatorStopStart { gameObject = chest, stateName = "Shut", layer = 0 }, new EXDestroySelf { gameObject = new FsmOwnerDefault(), delay = 1f } } });
        });
        // Distance uses x and y only: (3, 4, 9) is 5 from the origin with z ignored, and with
        // everyFrame the change to (6, 8, 0) reads 10 after one frame.
        Assert.Equal(5f, distance.Value);
        b.Value = new Vector3(6, 8, 0);
        Host.Frames();
        Assert.Equal(10f, distance.Value);

        // EXAnimatorStop puts Chest at Open, time 0.5, and disables it; after re-enabling,
        // EXAnimatorStopStart puts it at Shut, time 0, disabled again.
        fsm.SendEvent("Stop");
        Assert.Equal(("Open", 0.5f, false), (anim.CurrentState, anim.NormalizedTime, anim.enabled));
        anim.enabled = true;
        fsm.SendEvent("Start");
        Assert.Equal(("Shut", 0f, false), (anim.CurrentState, anim.NormalizedTime, anim.enabled));
        // EXDestroySelf has a 1 s delay: the crate is alive at 0.5 s and gone by 1.25 s.
        Host.Frames(1, 0.5f);
        Assert.True(crate);
        Host.Frames(1, 0.75f);
        Assert.False(crate);
    }
}
