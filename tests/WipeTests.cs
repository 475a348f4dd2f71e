/*
 * Tests the stage tools that work on spots on the face: two towels, the tap, the tweezers and the
 * ointment. Each tool is a draggable Piece at (0, -3). Each target is a Spot at (3, 0) with a
 * size-1 collider and the name or tag the tool looks for, so Drag from (0, -3) to (3, 0) brings
 * them into contact. Strip stands in for the scroll view whose G2 and G3 items become playable as
 * stages end. Fading targets are checked at 1 - 0.02 * 6 = 0.88 alpha after 0.1 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WipeTests : Scene
{
	static GameObject Spot(string name, string tag = "Untagged")
	{
		// Each spot sits at (3, 0) with a SpriteRenderer, so tools can fade its color, and a
		// size-1 collider for contact.
		GameObject g = Make<SpriteRenderer>(name, 3, 0, 1).gameObject;
		g.tag = tag;
		return g;
	}

	static GrItemControl Strip()
	{
		GrItemControl strip = Make<GrItemControl>("strip");
		Sounds(strip.gameObject);
		strip.ItemFirst_G2 = Playable("g2");
		strip.ItemFirst_G3 = Playable("g3");
		return strip;
	}

	[Fact]
	public void TowelWipesDropsInTwoRounds()
	{
		Khanbong towel = Piece("towel", 0, -3).gameObject.AddComponent<Khanbong>();
		towel.NextItem1 = Playable("next");
		towel.ScrollView = Strip();
		// Two drops are placed, but only the first one's renderer is kept to check its fade.
		SpriteRenderer drop = Spot("giotnuoc").GetComponent<SpriteRenderer>();
		Spot("giotnuoc");
		Host.Frame();
		Drag(0, -3, 3, 0);
		Host.Run(0.1f);
		Assert.Equal(1 - 0.02f * 6, drop.color.a, 3);
		Host.Run(0.45f);
		// By 0.55 s the drops are destroyed, the next item is active and the towel's collider is
		// enabled again.
		Assert.True(On(towel.NextItem1) && towel.collider2D.enabled && !drop);
		Mouse(3, 0, false);
		// A new drop starts the second round, and the released towel returns to (0, -3) within a
		// second.
		Spot("giotnuoc");
		Host.Run(1);
		Assert.Equal(new Vector3(0, -3, 0), towel.transform.position);
		Drag(0, -3, 3, 0);
		Host.Run(1.6f);
		// Only the second round's end makes the strip's G2 item playable.
		Assert.True(On(towel.ScrollView.ItemFirst_G2));

		SoundEffect effects = Effects();
		// The second towel type finishes in one round, playing a done-action clip and spawning one
		// sparkle clone.
		Khanbong2 towel2 = Piece("towel2", 0, -3).gameObject.AddComponent<Khanbong2>();
		towel2.NextItem1 = Playable("next2");
		towel2.Particles = Make("sparkle");
		Spot("giotnuoc");
		Mouse(0, 0, false);
		Drag(0, -3, 3, 0);
		Host.Run(0.6f);
		Assert.True(On(towel2.NextItem1) && FinishSounded(effects) && Count("sparkle(Clone)") == 1);
	}

	[Fact]
	public void TapRinsesFoamInTwoRounds()
	{
		SoundEffect effects = Effects();
		DrapItem item = Piece("tap", 0, -3);
		Voinuoc tap = item.gameObject.AddComponent<Voinuoc>();
		tap.effWater = Hidden("water");
		tap.NextItem1 = Playable("shampoo");
		tap.gr_giotnuoc = Hidden("drops");
		tap.Khanbong = Hidden("towel");
		tap.Khanbong.AddComponent<TweenManager>().posNew = new Vector3(2, 2, 0);
		tap.Particles = Make("sparkle");
		// This disabled foam only records IsDestroy: it is set while the tap is over it and
		// cleared when the tap leaves. Leaving also stops the water effect and the sound.
		SoapDestroy held = Spot("foam", "botdaugoi").AddComponent<SoapDestroy>();
		held.enabled = false;
		Host.Frame();
		Drag(0, -3, 3, 0);
		Assert.True(tap.effWater.activeSelf && item.audio.clip == item.GetComponent<SoundEffect>().audio_xanuoc && held.IsDestroy);
		Mouse(0, 0, true);
		Mouse(0, 0, false);
		Assert.False(held.IsDestroy || tap.effWater.activeSelf || item.audio.isPlaying);
		// The test-only foam is removed so the rounds below see only their own foam.
		Object.Destroy(held.gameObject);
		for (int round = 1; round <= 2; round++)
		{
			// Each round adds a fresh foam whose 0.5 s particle system the tap's touch turns
			// non-looping. The foam is destroyed between 0.45 and 0.55 s after the drag.
			SoapDestroy foam = Spot("foam", "botdaugoi").AddComponent<SoapDestroy>();
			ParticleSystem particles = foam.gameObject.AddComponent<ParticleSystem>();
			particles.duration = 0.5f;
			Host.Frame();
			Drag(0, -3, 3, 0);
			Assert.False(particles.loop);
			Host.Run(0.45f);
			Assert.True(foam);
			Host.Run(0.1f);
			Assert.False(foam);
			Assert.True(FinishSounded(effects));
			Host.Run(1.1f);
			Mouse(0, 0, false);
			// A new ActiveToPlay's Active call readies the tap for its next round.
			item.gameObject.AddComponent<ActiveToPlay>().Active();
		}
		// After the second round, the shampoo, the drops group and the towel are all shown. The
		// towel moves to its posNew, and the tap's animator state ends at 2.
		Assert.True(On(tap.NextItem1) && tap.gr_giotnuoc.activeSelf && tap.Khanbong.activeSelf);
		Host.Run(1);
		Assert.Equal(new Vector3(2, 2, 0), tap.Khanbong.transform.position);
		Assert.Equal(2, State(tap));
	}

	[Fact]
	public void TweezersPluckHairsThenTheStripMovesOn()
	{
		SoundEffect effects = Effects();
		DrapItem item = Piece("tweezers", 0, -3);
		// After its stage the tweezers move to this off-screen point instead of returning home.
		item.GetComponent<TweenManager>().posNew = new Vector3(0, -9, 0);
		item.gameObject.AddComponent<CreatEffLongmay>().effParticles = Make("fx");
		Kepmi tweezers = item.gameObject.AddComponent<Kepmi>();
		tweezers.ScrollView = Strip();
		tweezers.Help = Make("help");
		tweezers.Particles = Make("sparkle");
		// Two loose hairs found by name and one brow found by tag. The two fx clones counted later
		// match the two loose hairs.
		Spot("Longmayroi");
		Spot("Longmayroi");
		Spot("brow", "longmay");
		Host.Frame();
		Assert.True(tweezers.Help.activeSelf);
		Drag(0, -3, 3, 0);
		Host.Run(1.5f);
		Assert.True(Count("fx(Clone)") == 2 && Count("sparkle(Clone)") == 1 && FinishSounded(effects) && !tweezers.Help.activeSelf);
		Mouse(3, 0, false);
		Host.Run(1.05f);
		Assert.Equal(new Vector3(0, -9, 0), item.transform.position);
		Host.Run(1);
		// About a second after the tweezers leave, the strip's G3 item becomes playable.
		Assert.True(On(tweezers.ScrollView.ItemFirst_G3));
	}

	[Fact]
	public void OintmentFadesEverySpotThenFinishesOnce()
	{
		SoundEffect effects = Effects();
		DrapItem tube = Piece("tube", 0, -3);
		tube.GetComponent<TweenManager>().posNew = new Vector3(0, -9, 0);
		Thuocchuabenh ointment = tube.gameObject.AddComponent<Thuocchuabenh>();
		ointment.parent = tube.gameObject;
		ointment.NextControl = Playable("next");
		// Four hints, one per spot, and all are destroyed with the spots.
		ointment.Help = new[] { Make("h1"), Make("h2"), Make("h3"), Make("h4") };
		// Four spots tagged "mun" all fade together, so a single drag treats every one.
		SpriteRenderer[] spots = Enumerable.Range(1, 4).Select(i => Spot("mun" + i, "mun").GetComponent<SpriteRenderer>()).ToArray();
		Host.Frame();
		Drag(0, -3, 3, 0);
		Host.Run(0.1f);
		Assert.All(spots, s => Assert.Equal(1 - 0.02f * 6, s.color.a, 3));
		Host.Run(0.5f);
		Assert.True(spots.All(s => !s) && ointment.Help.All(h => !h));
		// The finish runs once for all four spots, activating NextControl and playing a
		// done-action clip, then the tube moves off to (0, -9).
		Assert.True(On(ointment.NextControl) && FinishSounded(effects));
		Host.Run(1);
		Assert.Equal(new Vector3(0, -9, 0), tube.transform.position);
	}
}
