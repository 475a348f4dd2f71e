/*
 * Checks drop-on-target behaviours. Each test drags a piece onto a target with Drag, steps time,
 * and asserts snapping, animator states, sounds and "(Clone)" spawns. It also asserts which next
 * item becomes active. Messages such as RestorePostion and FinishEat are sent directly with Send
 * instead of being waited for.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DropTests : Scene
{
	[Fact]
	public void CheckDrapSnapsOnTargetThenRestoresAndHandsOn()
	{
		DrapItem item = Piece("cream", 0, -3);
		CheckDrap check = item.gameObject.AddComponent<CheckDrap>();
		check.Target = Make("face", 4, 0, 1);
		check.NextItem = Playable("next");
		check.eff = Enumerable.Range(1, 7).Select(i => Hidden("eff")).ToArray();
		Host.Frame();
		Drag(0, -3, 4, 0);
		// Dropped on the face at (4, 0), the piece snaps to the fixed point (-1.37, 2.15, 0), not
		// to the target's position.
		Assert.Equal(new Vector3(-1.37f, 2.15f, 0), item.transform.position);
		Assert.Equal(1, State(item));
		Mouse(4, 0, false);
		// RestorePostion, spelled as in the code, takes the piece home in about 1.45 s. NextItem
		// becomes active only between 1.45 s and 1.55 s.
		Send(item, "RestorePostion");
		Assert.Equal(2, State(item));
		Host.Run(1.45f);
		Assert.Equal(new Vector3(0, -3, 0), item.transform.position);
		Assert.False(On(check.NextItem));
		Host.Run(0.1f);
		Assert.True(On(check.NextItem));
		// ActiveEff1 to ActiveEff7 each turn on one entry of eff, so all seven must end up active.
		for (int i = 1; i <= 7; i++) Send(item, "ActiveEff" + i);
		Assert.All(check.eff, e => Assert.True(e.activeSelf));
		Assert.Same(item.GetComponent<SoundEffect>().audio_Finish, item.audio.clip);
		// With no NextItem set, Bongtam is activated instead, by 1.6 s.
		check.NextItem = null;
		check.Bongtam = Hidden("Bongtam");
		Send(item, "RestorePostion");
		Host.Run(1.6f);
		Assert.True(check.Bongtam.activeSelf);
	}

	[Fact]
	public void MaskAndWipeFinishOnTheirTarget()
	{
		SoundEffect effects = Effects();
		Matlamui mask = Piece("mask", 0, -3).gameObject.AddComponent<Matlamui>();
		mask.Target = Make("eyes", 4, 0, 1);
		mask.Target.AddComponent<SpriteRenderer>().enabled = false;
		mask.nextControl = Playable("next");
		mask.Particles = Make("sparkle");
		Lauvunthucan wipe = Piece("towel", 0, 3).gameObject.AddComponent<Lauvunthucan>();
		wipe.Target = Make("mouth", -4, 0, 1);
		wipe.vunthucan = Make("crumbs");
		wipe.particles = Make("stars");
		wipe.BTNEXT = Make<Animator>("next button");
		wipe.BTNEXT.enabled = false;
		SpriteRenderer stain = Make<SpriteRenderer>("vetban", 4, 4, 1);
		Host.Frame();
		Drag(0, -3, 4, 0);
		// On the drop, Matlamui plays the finish sound and spawns a sparkle. It turns the target's
		// collider off and its renderer on, activates nextControl and destroys itself.
		Assert.True(FinishSounded(effects) && GameObject.Find("sparkle(Clone)"));
		Assert.False(mask.Target.GetComponent<Collider2D>().enabled);
		Assert.True(mask.Target.GetComponent<SpriteRenderer>().enabled && On(mask.nextControl));
		Assert.False(mask);
		Mouse(0, 0, false);
		Drag(0, 3, 4, 4);
		// Held for 0.1 s over the vetban stain, the towel lowers the stain's alpha in steps of
		// 0.02. Six steps give 1 − 0.12 = 0.88, compared to three decimals.
		Host.Run(0.1f);
		Assert.Equal(1 - 0.02f * 6, stain.color.a, 3);
		Mouse(-4, 0, true);
		Host.Frame();
		Assert.Equal(new Vector3(0, -0.555f, 0), wipe.transform.position);
		Assert.True(State(wipe) == 2 && !wipe.collider2D.enabled);
		// The crumbs outlast 3.9 s and are gone with the towel by 4.1 s. By then the stars clone
		// exists and BTNEXT is enabled.
		Host.Run(3.9f);
		Assert.True(wipe.vunthucan);
		Host.Run(0.2f);
		Assert.False(wipe || GameObject.Find("crumbs"));
		Assert.True(GameObject.Find("stars(Clone)") && wipe.BTNEXT.enabled);
	}

	[Fact]
	public void TwoTargetsInEitherOrderFinishOnce()
	{
		DrapItem item = Piece("stick", 0, -3);
		Dapduachuot both = item.gameObject.AddComponent<Dapduachuot>();
		item.GetComponent<TweenManager>().posNew = new Vector3(0, -9, 0);
		both.Target1 = Make<SpriteRenderer>("left", -4, 0, 1).gameObject;
		both.Target2 = Make<SpriteRenderer>("right", 4, 0, 1).gameObject;
		both.Eye = Make<Animator>("eye");
		both.Next = Playable("next");
		Host.Frame();
		Drag(0, -3, 4, 0);
		// The first drop, on Target2, plays eye state 1 and disables only that target's collider.
		// Next waits for the other target.
		Assert.True(State(both.Eye) == 1 && !both.Target2.GetComponent<Collider2D>().enabled);
		Assert.False(On(both.Next));
		Mouse(-4, 0, true);
		// Reaching Target1 completes the pair. Next is active, the component is disabled, and the
		// piece has moved to posNew (0, -9, 0).
		Host.Run(1.1f);
		Assert.True(On(both.Next) && !both.enabled);
		Assert.Equal(new Vector3(0, -9, 0), item.transform.position);
	}

	[Fact]
	public void DrinkEatAndSteamStagesHandOn()
	{
		SoundEffect effects = Effects();
		Play2_GrItemControl strip = Make<Play2_GrItemControl>("strip");
		Sounds(strip.gameObject);
		strip.item = new[] { Playable("group2") };
		Animator mouth = Make<Animator>("mouth", 4, 0);
		DrapItem cup = Piece("cup", 0, -3);
		Drink drink = cup.gameObject.AddComponent<Drink>();
		drink.Mouth = mouth;
		drink.Target = Make("lips", 4, 0, 1);
		drink.Parent = cup.gameObject;
		drink.PosFix = new Vector3(3, 1, 0);
		drink.scrollview = strip;
		drink.IsFinishMyGR = true;
		drink.indexNextGR = 2;
		drink.eff = Make("drops");
		Host.Frame();
		Drag(0, -3, 4, 0);
		Assert.True(State(mouth) == 2 && effects.audio.clip == effects.audio_Drink);
		Assert.Equal(drink.PosFix, cup.transform.position);
		// The finish sound and drops clone come after 4.05 s. The mouth resets and Drink is gone
		// 1.1 s later, and after another 1.1 s the strip opens item[0] for indexNextGR 2.
		Host.Run(4.05f);
		Assert.True(FinishSounded(effects) && GameObject.Find("drops(Clone)"));
		Host.Run(1.1f);
		Assert.Equal(0, State(mouth));
		Assert.False(drink);
		Host.Run(1.1f);
		Assert.True(On(strip.item[0]));

		EatFood food = Piece("food", 0, -3).gameObject.AddComponent<EatFood>();
		food.Mouth = mouth;
		food.Target = drink.Target;
		food.NextControl = Playable("next");
		food.vetban = Hidden("vetban");
		// Ends the previous drag before the food drag starts.
		Mouse(0, 0, false);
		Drag(0, -3, 4, 0);
		Assert.True(State(mouth) == 1 && State(food) == 2 && effects.audio.clip == effects.audio_Eat);
		Assert.Equal(mouth.transform.position, food.transform.position);
		// One frame after FinishEat, the stain shows, the mouth resets, NextControl activates and
		// EatFood is destroyed.
		Send(food, "FinishEat");
		Host.Frame();
		Assert.True(food.vetban.activeSelf && State(mouth) == 0 && On(food.NextControl) && !food);

		Ongxonghoi steam = Make<Ongxonghoi>("steam");
		steam.effNuoc = Hidden("water");
		steam.Khanlau = Playable("towel");
		Send(steam, "ShowEffNuoc");
		Send(steam, "Next");
		Assert.True(GameObject.Find("water(Clone)") && On(steam.Khanlau));
	}
}
