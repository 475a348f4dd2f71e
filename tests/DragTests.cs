/*
 * Checks drag, press, tween and help behaviours end to end. Each test builds objects with the
 * Scene helpers, steps the scene with Host.Frame or Host.Run, and drives the pointer with Mouse(x,
 * y, pressed). It then asserts positions, sorting orders, active flags and callback counts.
 * Several durations are pinned by running to just before and just after the expected moment, so
 * changing a duration in a behaviour breaks its test.
 */
using UnityEngine;
using Xunit;

public class DragTests : Scene
{
	/// <summary>
	/// Counts calls to Done, the message name the tests give tweens and TweenPress as their finish
	/// callback.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public int got;
		void Done() { got++; }
	}

	/// <summary>
	/// Shared setup: a DrapItem at (1, 1, 5) with sorting order 2, drag order 9, Help1 shown and
	/// Help2 hidden, so a test can see which of these a drag or a release swaps.
	/// </summary>
	static DrapItem Item(DrapItem.TypeAction action)
	{
		DrapItem item = Piece("item", 1, 1);
		item.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 2;
		item.typeAction = action;
		item.layerDrap = 9;
		item.Help1 = Make("help1");
		item.Help2 = Hidden("help2");
		item.transform.position = new Vector3(1, 1, 5);
		return item;
	}

	[Fact]
	public void DrapItemDraggedAndReleasedGoesBack()
	{
		DrapItem item = Item(DrapItem.TypeAction.Drap);
		item.ShowHelp = true;
		Host.Frame();
		Mouse(1, 1, true);
		Mouse(3, 2, true);
		// While the item is held, it follows the pointer in x and y but keeps its z of 5. It is
		// drawn at layerDrap (9), and Help1 and Help2 swap because ShowHelp is set.
		Assert.Equal(new Vector3(3, 2, 5), item.transform.position);
		Assert.Equal(9, item.renderer.sortingOrder);
		Assert.False(item.Help1.activeSelf);
		Assert.True(item.Help2.activeSelf);
		// A release away from any target returns the item to its start x and y with z 0 rather
		// than 5. Its order goes back to 2 and the helps are restored.
		Mouse(3, 2, false);
		Assert.Equal(new Vector3(1, 1, 0), item.transform.position);
		Assert.Equal(2, item.renderer.sortingOrder);
		Assert.True(item.Help1.activeSelf && !item.Help2.activeSelf);
	}

	[Fact]
	public void StopMoveEndsTheDragWhereItIsAndPressesElsewhereDoNothing()
	{
		DrapItem item = Item(DrapItem.TypeAction.Drap);
		Host.Frame();
		// A press at (5, 5) misses the item at (1, 1), so the release must leave the item
		// untouched.
		Mouse(5, 5, true);
		Mouse(3, 3, false);
		Assert.Equal(new Vector3(1, 1, 5), item.transform.position);
		Mouse(1, 1, true);
		Mouse(2, 2, true);
		// After StopMove mid-drag, the item stays at (2, 2, 5) even through the release at (4, 4).
		// Its collider is off and Help1 is hidden.
		item.StopMove();
		Mouse(4, 4, false);
		Assert.Equal(new Vector3(2, 2, 5), item.transform.position);
		Assert.False(item.collider2D.enabled || item.Help1.activeSelf);
	}

	[Fact]
	public void PressActionsAnimateCreateAndTween()
	{
		Sound sound = Make<Sound>("BG");
		AudioSource click = sound.audioClick = sound.gameObject.AddComponent<AudioSource>();
		click.clip = Clip(1);
		sound.enabled = false;
		DrapItem play = Item(DrapItem.TypeAction.PlayAnimation);
		play.stateActionToPlayAnimation = 3;
		play.SetAnimationDefault = true;
		play.DisableCollider = true;
		DrapItem create = Item(DrapItem.TypeAction.CreatItemToPlay);
		create.transform.position = new Vector3(-3, 0, 0);
		create.ItemToPlay = Hidden("toPlay");
		create.DisableWhenCreatItem = true;
		DrapItem tween = Item(DrapItem.TypeAction.AutoTween);
		tween.transform.position = new Vector3(3, 0, 0);
		tween.PosTarget_AutoTween = new Vector3(0, 4, 0);
		tween.Scale_AutoTween = new Vector3(2, 2, 1);
		tween.ObjectSendMess_AutoTween = Make<Receiver>("receiver").gameObject;
		tween.SendMessFinish_AutoTween = "Done";
		Host.Frame();
		Mouse(1, 1, true);
		// The press sets the animator state to stateActionToPlayAnimation (3) and disables the
		// collider. The click is expected to play although the Sound component is disabled.
		Assert.True(State(play) == 3 && !play.collider2D.enabled && click.isPlaying);
		Mouse(1, 1, false);
		Mouse(-3, 0, true);
		Mouse(-3, 0, false);
		// CreatItemToPlay activates ItemToPlay and, because DisableWhenCreatItem is set, hides
		// itself.
		Assert.True(create.ItemToPlay.activeSelf && !On(create));
		Mouse(3, 0, true);
		// The AutoTween ends between 1.4 s and 1.6 s after the press. At 1.4 s there is no
		// callback yet; at 1.6 s the target position and scale are reached and Done has run once.
		Host.Run(1.4f);
		Assert.Equal(0, GameObject.Find("receiver").GetComponent<Receiver>().got);
		Host.Run(0.2f);
		Assert.True(tween.transform.position == new Vector3(0, 4, 0) && tween.transform.localScale == new Vector3(2, 2, 1));
		Assert.Equal(1, GameObject.Find("receiver").GetComponent<Receiver>().got);
	}

	[Fact]
	public void ActiveToPlayMakesAnItemPlayableWithItsHelp()
	{
		DrapItem item = Item(DrapItem.TypeAction.Drap);
		item.Help1.SetActive(false);
		item.collider2D.enabled = false;
		item.gameObject.SetActive(false);
		item.gameObject.AddComponent<ActiveToPlay>().Active();
		Assert.True(On(item) && item.collider2D.enabled && item.Help1.activeSelf);
	}

	[Fact]
	public void TweenManagerMovesInASecondAndMayDestroy()
	{
		TweenManager mover = Make<TweenManager>("mover", 1, 1);
		mover.posNew = new Vector3(4, 0, 0);
		Host.Frame();
		mover.MoveToNewPosition(false);
		// A move takes about one second, since the target is reached by 1.05 s. SetPositionDefault
		// returns to the spawn point (1, 1, 0).
		Host.Run(1.05f);
		Assert.Equal(mover.posNew, mover.transform.position);
		mover.SetPositionDefault();
		Assert.Equal(new Vector3(1, 1, 0), mover.transform.position);
		// With true, the object is destroyed when the move ends: it is alive at 0.9 s and gone by
		// 1.05 s.
		mover.MoveToPositionDefault(true);
		Host.Run(0.9f);
		Assert.True(mover);
		Host.Run(0.15f);
		Assert.False(mover);
	}

	[Fact]
	public void TweenPressShrinksGrowsThenCallsBackOnce()
	{
		TweenPress press = Make<TweenPress>("button", 0, 0, 1);
		press.gameObject.AddComponent<Animator>();
		press.timeEff = 0.2f;
		press.EnableCallback = press.DisableAnimator = true;
		press.OJCallback = Make<Receiver>("receiver").gameObject;
		press.MessageCallback = "Done";
		// The start scale of 3 shows that the press shrinks to a fixed 0.8, not to a size relative
		// to the current scale.
		press.transform.localScale = new Vector3(3, 3, 1);
		Host.Frame();
		Mouse(0, 0, true);
		Mouse(0, 0, false);
		Assert.False(press.GetComponent<Animator>().enabled);
		Host.Run(0.2f);
		Assert.Equal(new Vector3(0.8f, 0.8f, 1), press.transform.localScale);
		// This is a second press. After the scale grows back to one, the receiver is expected to
		// have been called only once in all.
		press.Press();
		Host.Run(0.25f);
		Assert.Equal(Vector3.one, press.transform.localScale);
		Host.Run(0.5f);
		Assert.Equal(1, press.OJCallback.GetComponent<Receiver>().got);
	}

	[Fact]
	public void GroupStripsMoveThenActivateTheirFirstItem()
	{
		GrItemControl strip = Make<GrItemControl>("strip");
		Sounds(strip.gameObject);
		Play2_GrItemControl strip2 = strip.gameObject.AddComponent<Play2_GrItemControl>();
		ActiveToPlay[] items = { Playable("a"), Playable("b"), Playable("c") };
		strip.ItemFirst_G2 = items[0];
		strip.ItemFirst_G3 = items[1];
		strip2.item = new[] { items[2], items[0] };
		Host.Frame();
		strip.NextGroup2();
		float least = 0;
		// Host.Frame runs after each loop body, so 27 frames are sampled. least starts at 0 and
		// keeps the smallest x seen.
		for (int i = 0; i < 27; i++, Host.Frame()) least = System.Math.Min(least, strip.transform.position.x);
		// NextGroup2 overshoots past -4.9 and springs back above -4.5, and its item is not yet
		// active.
		Assert.True(least < -4.9f && strip.transform.position.x > -4.5f && !On(items[0]));
		Host.Run(0.6f);
		// The strip settles at -5 and only then activates ItemFirst_G2.
		Assert.True(strip.transform.position == new Vector3(-5, 0, 0) && On(items[0]));
		strip.NextGroup3();
		Host.Run(1.05f);
		Assert.True(strip.transform.position == new Vector3(-9.5f, 0, 0) && On(items[1]));
		// Index 2 takes the strip back to -5, which is not yet reached at 0.5 s, and then
		// activates strip2.item[0] (items[2]).
		strip2.NextGroup(2);
		Host.Run(0.5f);
		Assert.True(strip.transform.position.x > -5);
		Host.Run(0.55f);
		Assert.True(strip.transform.position == new Vector3(-5, 0, 0) && On(items[2]));
	}

	[Fact]
	public void HelpButtonsAndSortingLayer()
	{
		ShowHelp help = Make<ShowHelp>("help", 0, 0, 1);
		// The null second entry checks that ShowHelp copes with an empty slot.
		help.Help = new[] { Hidden("h"), null };
		CreatKhangiay button = Make<CreatKhangiay>("button", 3, 0, 1);
		button.Help = Make("bh");
		button.Prefab = Hidden("prefab");
		SortingLayer layer = Make<SortingLayer>("layer");
		layer.gameObject.AddComponent<SpriteRenderer>();
		layer.IsSortLayer = layer.IsDestroy = true;
		layer.layer = 7;
		layer.timeLife = 1;
		Host.Frame();
		Assert.Equal(7, layer.renderer.sortingOrder);
		Mouse(0, 0, true);
		Assert.True(help.Help[0].activeSelf);
		Mouse(0, 0, false);
		Assert.False(help.Help[0].activeSelf);
		// Hovering over the button without a press enlarges it to 1.1. A press and release then
		// spawn the prefab, hide the help, disable the collider and reset the scale.
		Mouse(3, 0, false);
		Assert.Equal(1.1f, button.transform.localScale.x);
		Mouse(3, 0, true);
		Mouse(3, 0, false);
		Assert.True(button.Prefab.activeSelf && !button.Help.activeSelf && !button.collider2D.enabled && button.transform.localScale == Vector3.one);
		Host.Run(1);
		// IsDestroy with timeLife 1 removes the SortingLayer object after one second.
		Assert.False(layer);
	}
}
