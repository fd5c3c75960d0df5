/*
 * Exercises the bag in level s1. EXPickUpItem actions pick items up, BagItemPanel confirms them
 * one per Ok click, and BagItem slots stack them. A recipe merges two items, drags carry items
 * onto EXItemDrop targets, and EXDeleteBagItem removes them. S builds a state that moves to next
 * on go, the event every pick-up and drop here raises through Go. Each test ends with the bag
 * emptied, by using the items up or by EXDeleteBagItem.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using SunX;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class BagTests
{
    static readonly FsmEvent Go = new FsmEvent("go");

    static FsmState S(string name, string next, params FsmStateAction[] actions)
    {
        var state = new FsmState(name);
        state.Actions.AddRange(actions);
        if (next != null) state.Transitions["go"] = next;
        return state;
    }

    /// <summary>
    /// Runs the actions in a one-state FSM on a new object and steps two frames.
    /// </summary>
    static void Run(params FsmStateAction[] actions)
    {
        Host.Fsm(new GameObject("Run"), S("S", null, actions));
        Host.Frames(2);
    }

    /// <summary>
    /// now = false turns IsExecute off, as in the first test's A and B states, which the two clicks
    /// on the box pass.
    /// </summary>
    static EXPickUpItem Pick(int id, bool now = true)
    {
        return new EXPickUpItem { ItemID = id, IsExecute = now, PickUpEvent = Go };
    }

    /// <summary>
    /// A drop target with an Item int for the dropped id: in Keep a drop stores the id without
    /// deleting and fires go into Use, where each drop deletes one item and stays in Use.
    /// </summary>
    static PlayMakerFSM Target(string name)
    {
        FsmStateAction Drop(bool delete) => new EXItemDrop { fsmName = "FSM", variableName = "Item", isDeleteItem = delete, Event = Go };
        var fsm = Host.Fsm(new GameObject(name), S("Keep", "Use", Drop(false)), S("Use", "Use", Drop(true)));
        fsm.FsmVariables.IntVariables.Add(new FsmInt { Name = "Item" });
        return fsm;
    }

    static void Level(Action build)
    {
        Host.OpenLevel("s1", 1, build);
        Host.Frames();
    }

    static GameObject Root => GameObject.Find("UIRoot");

    static BagItemPanel Panel()
    {
        return Root.GetComponentsInChildren<BagItemPanel>(true).Single();
    }

    static void Ok()
    {
        Host.Click(Panel().okBtn.gameObject);
        Host.Frames();
    }

    static BagItem[] Slots()
    {
        return Host.UI<BagPanel>().ScrollView.content.GetComponentsInChildren<BagItem>(true);
    }

    /// <summary>
    /// The slot's single Text is its stack count; when inactive it is read as an empty string, the
    /// case for one item.
    /// </summary>
    static string Count(BagItem slot)
    {
        Text num = slot.GetComponentsInChildren<Text>(true).Single();
        return num.gameObject.activeSelf ? num.text : "";
    }

    static void Move(Vector3 at, bool pressed, params GameObject[] under)
    {
        Player.Pointer(at, pressed, under);
        Host.Frames();
    }

    /// <summary>
    /// Presses on the slot, moves onto target while held, runs over mid-drag, then releases over
    /// target, a frame per step.
    /// </summary>
    static void Drag(BagItem slot, GameObject target, Action over)
    {
        Move(slot.transform.position, true, slot.gameObject);
        Move(Vector3.one, true, target);
        over();
        Move(Vector3.one, false, target);
    }

    [Fact]
    public void PickUpsWaitTheirTurnAndStackUpToNumPile()
    {
        GameObject box = null;
        // Box picks up item 1 in A and B, then three item 1 and one item 4 in C, five pick-ups in
        // all.
        Level(() => box = Host.Fsm(new GameObject("Box"), S("A", "B", Pick(1, false)), S("B", "C", Pick(1, false)), S("C", null, Pick(1), Pick(1), Pick(4))).gameObject);
        Host.Click(box);
        Host.Click(box);
        Host.Frames();

        Assert.Equal("item_1", Panel().itemImg.sprite.name);
        Assert.Empty(Slots());
        // Each Ok confirms one pick-up: the slot shows blank, 2, 3 and 3 again, so the fourth item
        // 1 finds the stack full at 3; only then is item 4 offered.
        foreach (string count in new[] { "", "2", "3", "3" })
        {
            Ok();
            Assert.Equal(count, Count(Slots().Single()));
        }
        Assert.Equal("item_4", Panel().itemImg.sprite.name);
        Ok();
        Assert.False(Panel().gameObject.activeSelf);
        Assert.Equal(new[] { 1, 4 }, Slots().Select(s => s.ID));

        Run(new EXDeleteBagItem { itemID = 1, deleteAll = false });
        Assert.Equal("2", Count(Slots()[0]));
        Run(new EXDeleteBagItem { itemID = 1, deleteAll = true }, new EXDeleteBagItem { itemID = 4, deleteAll = false });
        Assert.Empty(Slots());
    }

    [Fact]
    public void RecipeTakesItsIngredientsAndOffersTheProduct()
    {
        // Confirming item 3 uses up item 2 from the bag and offers item 4 in its place, which the
        // next Ok stores.
        Level(() => Host.Fsm(new GameObject("Box"), S("A", null, Pick(2), Pick(3))));
        Ok();
        Assert.Equal(2, Slots().Single().ID);
        Ok();
        Assert.Empty(Slots());
        Assert.Equal("item_4", Panel().itemImg.sprite.name);
        Ok();
        Assert.Equal(4, Slots().Single().ID);
        Run(new EXDeleteBagItem { itemID = 4, deleteAll = true });
    }

    [Fact]
    public void AnItemIsUsedOnItsTargetOnlyAndLeavesTheBagWhenUsedUp()
    {
        PlayMakerFSM wrong = null, target = null;
        Level(() =>
        {
            wrong = Target("Wrong");
            target = Target("DropTarget");
            Host.Fsm(new GameObject("Box"), S("A", null, Pick(1), Pick(1)));
        });
        Ok();
        Ok();
        BagItem slot = Slots().Single();

        // Holding one of the two hides the count; dropped on Wrong, the item comes back, the count
        // reads 2 again and Wrong stays in Keep.
        Drag(slot, wrong.gameObject, () => Assert.Equal("", Count(slot)));
        Assert.Equal("2", Count(slot));
        Assert.Equal("Keep", wrong.ActiveStateName);
        // Three drops on the target: the first sets Item to 1 and enters Use without spending, the
        // second spends one, and during the third the slot is already hidden and then gone.
        Drag(slot, target.gameObject, () => { });
        Assert.Equal(1, target.FsmVariables.GetFsmInt("Item").Value);
        Assert.Equal("Use", target.ActiveStateName);
        Assert.Equal("2", Count(slot));
        Drag(slot, target.gameObject, () => { });
        Assert.Equal("", Count(slot));
        Drag(slot, target.gameObject, () => Assert.False(slot.gameObject.activeSelf));
        Assert.Empty(Slots());
    }

    [Fact]
    public void ABannedBagStartsNoDragUntilItIsFreedAgain()
    {
        PlayMakerFSM target = null;
        Host.OpenLevel("s1", 1, () =>
        {
            target = Target("DropTarget");
            Host.Fsm(new GameObject("Box"), S("A", null, Pick(1), Pick(1)));
        },
            new FsmState("Ban") { Actions = { new EXTouchBan { IsGlobal = false, Ban = true, BanBag = true } } },
            new FsmState("Free") { Actions = { new EXTouchBan { IsGlobal = false, Ban = false, BanBag = false } } });
        Host.Frames();
        Ok();
        Ok();
        BagItem slot = Slots().Single();

        // While the bag is banned no EXItemDragEntry appears and nothing is taken; after Free the
        // same drag holds one item and the target reaches Use.
        Host.LevelFsm.SetState("Ban");
        Drag(slot, target.gameObject, () => Assert.Null(Host.UI<EXItemDragEntry>()));
        Assert.Equal("2", Count(slot));
        Host.LevelFsm.SetState("Free");
        Drag(slot, target.gameObject, () => Assert.Equal("", Count(slot)));
        Assert.Equal("Use", target.ActiveStateName);
        Run(new EXDeleteBagItem { itemID = 1, deleteAll = true });
    }

    [Fact]
    public void DragTriggersPlayTheirAnimationsAndALossEndsTheDrag()
    {
        GameObject trigger = null, other = null;
        PlayMakerFSM lose = null;
        Level(() =>
        {
            // Only Trigger1 drives the drag entry's animator: Enter when the pointer is over it,
            // even with Other there too, and Exit once it is over neither.
            trigger = new GameObject("Trigger1", typeof(Collider2D));
            other = new GameObject("Other", typeof(Collider2D));
            lose = Host.Fsm(new GameObject("Lose"), S("Idle", "Lose"), S("Lose", null, new EXGameLose { sprite = new FsmObject() }));
            Host.Fsm(new GameObject("Box"), S("A", null, Pick(2)));
        });
        Ok();
        BagItem slot = Slots().Single();
        Move(slot.transform.position, true, slot.gameObject);
        Move(new Vector3(1, 0, 0), true, other);
        Animator animator = Host.UI<EXItemDragEntry>().GetComponent<Animator>();
        Assert.Null(animator.CurrentState);
        Move(new Vector3(2, 0, 0), true, trigger, other);
        Assert.Equal("Enter", animator.CurrentState);
        Move(new Vector3(3, 0, 0), true);
        Assert.Equal("Exit", animator.CurrentState);

        // The lose fires mid-drag; on release the drag entry has been destroyed and the slot is
        // inactive.
        lose.SendEvent("go");
        Move(new Vector3(3, 0, 0), false);
        Assert.False(animator);
        Assert.False(slot.gameObject.activeSelf);
        Run(new EXDeleteBagItem { itemID = 2, deleteAll = true });
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIDestoryAll);
    }
}
