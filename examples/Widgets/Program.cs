using System;
using UnityEngine;
using NG;

/// <summary>
/// A few NG widgets on the engine stand-in, inside one centred panel: drawn once, then again with a
/// touch on the second tab; it prints what was drawn where and which callback ran.
/// </summary>
public static class Program
{
	public static void Main()
	{
		NGG.SetRatio(1f);
		NGGUI.LAYOUT lt = NGGUI.LAYOUT.LayoutLT;
		NGElement panel = new NGElement(NGGUI.LAYOUT.LayoutCC, new Rect(0, 0, 600, 400), null);
		panel.Add(new NGButton(NGGUI.LAYOUT.LayoutRB, new Rect(10, 10, 100, 40), "button", e => Console.WriteLine("callback: button")));
		NGTab tab = new NGTab(lt, new Rect(10, 10, 170, 30));
		tab.Add(new NGToggleButton(lt, new Rect(0, 0, 80, 30), "tab_on", "tab_off", e => Console.WriteLine("callback: tab 1")));
		tab.Add(new NGToggleButton(lt, new Rect(90, 0, 80, 30), "tab_on", "tab_off", e => Console.WriteLine("callback: tab 2")));
		panel.Add(tab);
		panel.Add(new NGLabel(lt, new Rect(10, 60, 200, 30), "Best lap", new GUIStyle()));
		panel.Add(new NGEdit(lt, new Rect(10, 100, 200, 40), "edit", "secret", new GUIStyle { fontSize = 20 }, null, true));
		panel.Add(new NGNum(lt, new Rect(10, 160, 0, 0), "num{0}", 407));
		panel.Add(new NGTime(lt, new Rect(10, 200, 0, 0), "num{0}", 6130));

		Draw(panel, null);
		// The panel sits at (340, 200) on the 1280 x 800 screen; the second tab 100 units in.
		Draw(panel, new Vector2(450, 220));
	}

	static void Draw(NGElement root, Vector2? touch)
	{
		Console.WriteLine(touch.HasValue ? "touch at " + touch.Value.x + ", " + touch.Value.y : "no touch");
		GUI.drawn.Clear();
		GUI.touch = touch;
		root.Draw();
		foreach(var d in GUI.drawn)
			Console.WriteLine("  " + d.content + " " + d.rect);
	}
}
