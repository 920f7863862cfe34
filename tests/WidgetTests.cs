/*
 * Tests for the NG widgets: layout anchoring, button touches, tab toggles, password edits, digit
 * and time rendering, blinking and sprite frames. Each test builds widgets, draws them through
 * Draw with an optional touch, and checks the GUI record of drawn content and rectangles.
 */
using System.Linq;
using NG;
using UnityEngine;
using Xunit;

/// <summary>
/// The NG widgets, drawn on the engine stand-in's GUI record with the PNGs of the widget example.
/// </summary>
public class WidgetTests : Scene
{
	const NGGUI.LAYOUT LT = NGGUI.LAYOUT.LayoutLT;

	static void Draw(NGElement element, Vector2? touch = null)
	{
		// Clearing first means the record holds only this element's draws, and setting touch
		// before Draw lets a widget see and consume it.
		GUI.drawn.Clear();
		GUI.touch = touch;
		element.Draw();
	}

	// What was drawn, left to right, with the x of each.
	static string Drawn()
	{
		// Sorting by x makes the string independent of draw order, so a test can check that order
		// separately.
		return string.Join(" ", GUI.drawn.OrderBy(d => d.rect.x).Select(d => d.content + "@" + d.rect.x));
	}

	[Fact]
	public void ChildrenAreAnchoredInsideTheirParentAndTheTopInsideTheScreen()
	{
		NGElement parent = new NGElement(LT, new Rect(100, 50, 400, 300), null);
		NGElement right = new NGElement(NGGUI.LAYOUT.LayoutRB, new Rect(10, 20, 50, 40), "button");
		NGElement centre = new NGElement(NGGUI.LAYOUT.LayoutCC, new Rect(5, 0, 100, 100), null);
		NGElement bottom = new NGElement(NGGUI.LAYOUT.LayoutCB, new Rect(0, 0, 100, 100), null);
		parent.Add(right);
		parent.Add(centre);
		parent.Add(bottom);
		// RB keeps the offset from the parent's right and bottom edges: x = 100+400-10-50 = 440, y
		// = 50+300-20-40 = 290.
		Assert.Equal(new Rect(440, 290, 50, 40), right.GetPosition());
		// CC centres and then adds the offset: x = 100+(400-100)/2+5 = 255, y = 50+(300-100)/2 =
		// 150.
		Assert.Equal(new Rect(255, 150, 100, 100), centre.GetPosition());
		Assert.Equal(new Rect(250, 250, 100, 100), bottom.GetPosition());

		NGG.SetRatio(2f);
		NGElement corner = new NGElement(NGGUI.LAYOUT.LayoutRB, new Rect(10, 10, 100, 40), "button");
		// With ratio 2 the 1280x800 screen is laid out as 640x400, so x = 640-10-100 = 530, y =
		// 400-10-40 = 350.
		Assert.Equal(new Rect(530, 350, 100, 40), corner.GetPosition());
		Draw(corner);
		// Drawing scales the laid-out rect by the ratio.
		Assert.Equal(new Rect(1060, 700, 200, 80), GUI.drawn.Single().rect);
	}

	[Fact]
	public void ATouchRunsTheButtonAndADisabledButtonSwallowsIt()
	{
		int clicks = 0;
		NGButton button = new NGButton(LT, new Rect(10, 10, 100, 40), "button", e => clicks++);
		Draw(button, new Vector2(20, 20));
		// The touch at x 200 is outside the button's 10 to 110 span, so it doesn't click.
		Draw(button, new Vector2(200, 20));
		Assert.Equal(1, clicks);
		button.Enable(false);
		Draw(button, new Vector2(20, 20));
		Assert.Equal(1, clicks);
		// The disabled button consumes the touch even though it doesn't click.
		Assert.Null(GUI.touch);
	}

	[Fact]
	public void ATabTouchTurnsThatToggleOnAndTheOthersOff()
	{
		NGTab tab = new NGTab(LT, new Rect(0, 0, 170, 30));
		NGToggleButton first = new NGToggleButton(LT, new Rect(0, 0, 80, 30), "tab_on", "tab_off");
		NGToggleButton second = new NGToggleButton(LT, new Rect(90, 0, 80, 30), "tab_on", "tab_off");
		tab.Add(first);
		tab.Add(second);
		Assert.True(first.IsOn() && !second.IsOn());
		// x 100 falls inside the second toggle, which spans 90 to 170.
		Draw(tab, new Vector2(100, 10));
		Assert.True(second.IsOn() && !first.IsOn());
		Draw(tab);
		Assert.Equal("tab_off@0 tab_on@90", Drawn());
		tab.ClickTab(0);
		Assert.True(first.IsOn() && !second.IsOn());
	}

	[Fact]
	public void APasswordEditDrawsStars()
	{
		GUIStyle style = new GUIStyle { fontSize = 20 };
		Draw(new NGEdit(LT, new Rect(0, 0, 200, 40), "edit", "abc", style, null, true));
		Assert.Equal("edit@0 ***@20", Drawn());
		Draw(new NGEdit(LT, new Rect(0, 0, 200, 40), null, "abc", style));
		Assert.Equal("abc@20", Drawn());
	}

	[Fact]
	public void NumbersAndTimesDrawTheirDigitsInOrder()
	{
		Draw(new NGNum(LT, new Rect(100, 0, 0, 0), "num{0}", 407, 5));
		Assert.Equal("num4@100 num0@125 num7@150", Drawn());
		Draw(new NGNum(LT, new Rect(100, 0, 60, 0), "num{0}", 407, 0, true));
		Assert.Equal("num7", GUI.drawn[0].content);
		// The final flag makes the digits draw right to left, with num7 first, but they still land
		// at 100, 120 and 140.
		Assert.Equal("num4@100 num0@120 num7@140", Drawn());

		Draw(new NGTime(LT, new Rect(0, 0, 0, 0), "num{0}", 6130));
		// The value is in hundredths of a second: 6130 gives 01:01:30, and num10 is the separator
		// between each pair of digits.
		Assert.Equal("num0@0 num1@20 num10@40 num0@50 num1@70 num10@90 num3@100 num0@120", Drawn());
		Draw(new NGTime(LT, new Rect(0, 0, 0, 0), "num{0}", 23255, 0, false));
		// false drops the hundredths, so 23255 shows only 03:52.
		Assert.Equal("num0@0 num3@20 num10@40 num5@50 num2@70", Drawn());

		GUI.drawn.Clear();
		new NGGTime("num", new NGSize(20, 30), new NGSize(10, 30), new Rect(0, 0, 10, 30)).Draw(LT, new Rect(0, 0, 0, 0), 23255);
		Assert.Equal("num0@0 num3@20 num10@40 num5@50 num2@70 num10@90 num5@100 num5@120", Drawn());
	}

	[Fact]
	public void ImagesBlinkByTimeAndSpritesAnimate()
	{
		Time.deltaTime = 0.25f;
		NGImage blinking = new NGImage(LT, new Rect(0, 0, 0, 0), "button", 0.5f, 0.5f);
		NGImage steady = new NGImage(LT, new Rect(0, 0, 0, 0), "button");
		string shown = "";
		for(int i = 0; i < 8; i++)
		{
			Draw(blinking);
			shown += GUI.drawn.Count;
			Draw(steady);
			shown += GUI.drawn.Count;
		}
		// The blinking image draws only on every fourth 0.25 s draw, while the steady one draws
		// every time.
		Assert.Equal("0101011101010111", shown);

		NGSpriteButton sprite = new NGSpriteButton(LT, new Rect(0, 0, 20, 30), e => { }, "num{0}", 3, 10f);
		sprite.Update(0.25f);
		Draw(sprite);
		// At 10 frames a second, 0.25 s reaches frame 2. Another 0.1 s makes it 0.35 s, which
		// wraps past the 3 frames to frame 0.
		Assert.Equal("num2", GUI.drawn[0].content);
		sprite.Update(0.1f);
		Draw(sprite);
		Assert.Equal("num0", GUI.drawn[0].content);
		sprite.Show(false);
		// Hiding and showing again restarts the animation, so 0.1 s gives frame 1.
		sprite.Show(true);
		sprite.Update(0.1f);
		Draw(sprite);
		Assert.Equal("num1", GUI.drawn[0].content);
	}
}
