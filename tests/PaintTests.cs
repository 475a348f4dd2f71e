/*
 * Tests the Paint component and the two tools that drive it: the mask brush with its sponge wipe,
 * and the cream. Each test paints a white 20-pixel face sprite built by Face. Each test steps the
 * engine with Host.Frame, Host.Run or Mouse, then reads the painted amount from CheckPixel, the
 * stamp size from RectPaint and the mode from myType. The expected values fit CheckPixel reporting
 * a percentage of the face's 400 pixels, so one 10-by-10 stamp adds 25.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PaintTests : Scene
{
	static Texture2D Texture(int size)
	{
		Texture2D t = new Texture2D(size, size);
		// SetPixels takes one color per pixel, so the array holds exactly size * size white
		// entries.
		t.SetPixels(Enumerable.Repeat(Color.white, size * size).ToArray());
		return t;
	}

	/// <summary>A 20-pixel face at the origin (0.2 units wide), cleared at start.</summary>
	static Paint Face()
	{
		Paint paint = Make<SpriteRenderer>("face").gameObject.AddComponent<Paint>();
		paint.GetComponent<SpriteRenderer>().sprite = Sprite.Create(Texture(20), new Rect(0, 0, 20, 20), new Vector2(0.5f, 0.5f));
		// Clearing on start is why the first CheckPixel reads 0 even though the texture begins
		// white.
		paint.ClearAwake = true;
		paint.TargetTexture = Texture(20);
		// At 0.2 units across, a 10-pixel stamp fills one quadrant, and each quadrant's center
		// lies at plus or minus 0.05 on each axis.
		paint.RectPaint = 10;
		return paint;
	}

	[Fact]
	public void PaintDrawsClearsAndCounts()
	{
		Paint paint = Face();
		Host.Frame();
		Assert.Equal(400, paint.CountPixels);
		Assert.Equal(0, paint.CheckPixel());
		Mouse(0.05f, 0.05f, false);
		// With the mouse at (0.05, 0.05), the stamp fills the upper-right quadrant: 100 of 400
		// pixels, hence 25.
		paint.PaintTexture(null);
		Assert.Equal(25, paint.CheckPixel());
		// In Draw mode the stamp follows the tip at (-0.05, -0.05), the opposite quadrant, so the
		// next frame brings the total to 50.
		paint.SetTargetBegin(Make("tip", -0.05f, -0.05f).transform);
		paint.myType = Paint.PaintType.Draw;
		Host.Frame();
		Assert.Equal(50, paint.CheckPixel());
		paint.myType = Paint.PaintType.Clear;
		// A 4-pixel clear stamp removes 16 of 400 pixels, that is 4, so 50 drops to 46.
		paint.RectPaint = 4;
		Host.Frame();
		Assert.Equal(46, paint.CheckPixel());
		Assert.Same(paint.GetComponent<SpriteRenderer>().sprite.texture, paint.renderer.material.mainTexture);
	}

	[Fact]
	public void MaskCoversThenItsWipeClearsTheFace()
	{
		SoundEffect effects = Effects();
		Paint paint = Face();
		DrapItem brush = Piece("brush", 0, -3);
		ToMatla cover = brush.gameObject.AddComponent<ToMatla>();
		cover.MyPaint = paint;
		cover.PositionBegin = brush.transform;
		cover.Particles = Make("sparkle");
		DrapItem sponge = Piece("sponge", 3, -3);
		ClearMatla wipe = sponge.gameObject.AddComponent<ClearMatla>();
		// The sponge's wipe stays off until the brush's stage ends and its ActiveToPlay makes the
		// sponge playable.
		wipe.enabled = false;
		cover.Next = sponge.gameObject.AddComponent<ActiveToPlay>();
		wipe.MyPaint = paint;
		wipe.PositionBegin = sponge.transform;
		wipe.effNuoc = Hidden("water");
		wipe.Khanlau = Hidden("towel");
		wipe.Khanlau.AddComponent<TweenManager>().posNew = new Vector3(2, 2, 0);
		wipe.Particles = cover.Particles;
		Host.Frame();
		// Dragging the still-inactive sponge onto the face must not change the stamp size, which
		// the next assert checks.
		Mouse(3, -3, true);
		Mouse(0, 0, true);
		Mouse(0, 0, false);
		Assert.Equal(10, paint.RectPaint);
		Mouse(0, -3, true);
		// The brush visits all four quadrant centers, but the fourth stamp lands only after one
		// more held frame there, so the reading is 75 before reaching 100.
		Mouse(-0.05f, -0.05f, true);
		Mouse(0.05f, -0.05f, true);
		Mouse(0.05f, 0.05f, true);
		Mouse(-0.05f, 0.05f, true);
		Assert.Equal(75, paint.CheckPixel());
		Assert.False(wipe.enabled);
		Mouse(-0.05f, 0.05f, true);
		Mouse(0, 0, false);
		Assert.Equal(100, paint.CheckPixel());
		// Finishing the mask puts Paint back in Default mode, plays a done-action clip, enables
		// the wipe and leaves the sponge active.
		Assert.Equal(Paint.PaintType.Default, paint.myType);
		Assert.True(FinishSounded(effects) && wipe.enabled && On(sponge));
		// After about a second the released brush is back at its start position (0, -3).
		Host.Run(1.05f);
		Assert.Equal(new Vector3(0, -3, 0), brush.transform.position);
		Mouse(3, -3, true);
		Mouse(0, 0, true);
		Host.Frame();
		Assert.True(GameObject.Find("water(Clone)") && wipe.Khanlau.activeSelf);
		// The wipe stamps with a size of 60, larger than the whole 20-pixel face.
		Assert.Equal(60, paint.RectPaint);
		Host.Run(1.05f);
		Assert.Equal(new Vector3(2, 2, 0), wipe.Khanlau.transform.position);
		Assert.Equal(new Vector3(3, -3, 0), sponge.transform.position);
		// Only one water clone exists, although the sponge stays over the face for several frames.
		Assert.Equal(1, Count("water(Clone)"));
	}

	[Fact]
	public void CreamPaintsUnderTheMouseAndFinishesOnce()
	{
		Paint paint = Face();
		Effects();
		// The size-1 collider makes the click at (0, -3) land on the cream.
		Kemduongam cream = Make<Kemduongam>("cream", 0, -3, 1);
		cream.paint = paint;
		cream.textureTarget = Texture(20);
		cream.Help = Make("help");
		cream.HelpEnd = Hidden("helpEnd");
		cream.Next = Playable("next");
		cream.Particles = Make("sparkle");
		Host.Frame();
		Mouse(0, -3, true);
		Mouse(0, -3, false);
		// One click on the cream swaps the help hint for HelpEnd and sets a 40-pixel stamp, wider
		// than the face.
		Assert.True(cream.HelpEnd.activeSelf && !cream.Help.activeSelf && paint.RectPaint == 40);
		Mouse(0, 0, false);
		// A single frame over the face at (0, 0) is enough for the cream to finish: Next becomes
		// active, the cream disables itself and HelpEnd hides again.
		Host.Frame();
		Assert.True(On(cream.Next) && !cream.enabled && !cream.HelpEnd.activeSelf);
		Assert.Same(cream.textureTarget, paint.TargetTexture);
	}
}
