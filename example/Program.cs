// The host's part, which Unity plays in the real game: it registers the two scenes, starts with the menu, runs the
// frames and passes on the mouse, reading one command a line from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Vectrosity;

/// <summary>
/// Turns one line of text into one action on the player loop. Each mouse command and each click
/// runs exactly one frame, "frames n" runs n frames, and show runs none, so a caller sees a
/// command's effect as soon as Command returns.
/// </summary>
public static class Host
{
	/// <summary>
	/// Each frame advances Time by this much, so "frames 60" is one second of game time.
	/// </summary>
	public const float FrameTijd = 1 / 60f;

	/// <summary>
	/// The screen size is set before the menu is built, so its scripts see 1280 by 720. The two
	/// names given to Player.Level are the level names that scripts load.
	/// </summary>
	public static void Start()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Player.Level("menu2", Scenes.Menu);
		Player.Level("carrier2", Scenes.Carrier);
		Player.Load("menu2");
		// One frame runs the menu's Start and a first Update, so the menu's text and toggles are
		// set up before the first command is read.
		Player.Frame(FrameTijd);
	}

	public static void Command(string regel)
	{
		// Empty entries are dropped, so repeated spaces don't matter, and a blank line does
		// nothing.
		string[] d = regel.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (d.Length == 0)
			return;
		// A point is made only from exactly three words, so "down 640 360" gives (640, 360, 0).
		// Any other count, such as "frames 5", leaves it at the zero vector.
		Vector3 punt = d.Length == 3 ? new Vector3(Getal(d[1]), Getal(d[2]), 0) : default;
		switch (d[0])
		{
			case "frames":
				for (int i = int.Parse(d[1]); i > 0; i--)
					Player.Frame(FrameTijd);
				return;
			case "down":
				// down sets the first two of Input.Set's flags, move only the second, and up only
				// the third.
				Muis(true, true, false, punt);
				return;
			case "move":
				Muis(false, true, false, punt);
				return;
			case "up":
				Muis(false, false, true, punt);
				return;
			case "click":
				Click(d[1]);
				return;
			case "show":
				Player.Report(Show());
				return;
		}
		Player.Report("unknown command: " + regel);
	}

	/// <summary>
	/// The invariant culture makes "1.5" parse the same way whatever the machine's locale is.
	/// </summary>
	static float Getal(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static void Muis(bool neer, bool vast, bool los, Vector3 punt)
	{
		Input.Set(neer, vast, los, punt);
		Player.Frame(FrameTijd);
	}

	// What the menu's UI does when the button or toggle wired to that Menu method is pressed, in one frame.
	static void Click(string methode)
	{
		// ??= keeps the first Menu found in scene order.
		Menu menu = null;
		foreach (GameObject go in Player.scene)
			menu ??= (Menu)go.GetComponent(typeof(Menu));
		// The match is exact and case-sensitive, and only public parameterless instance methods
		// count, so "Ratebutton" fails where "RateButton" succeeds.
		MethodInfo knop = typeof(Menu).GetMethod(methode, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		if (menu == null || knop == null)
		{
			Player.Report("unknown command: click " + methode);
			return;
		}
		// A method such as Toggleobstakels whose lowercased name is a Menu field holding a
		// GameObject has its Toggle flipped first, so the method reads the new isOn.
		if (typeof(Menu).GetField(methode.ToLower())?.GetValue(menu) is GameObject toggle)
			((Toggle)toggle.GetComponent(typeof(Toggle))).isOn ^= true;
		knop.Invoke(menu, null);
		Player.Frame(FrameTijd);
	}

	/// <summary>
	/// Writes one line for each active object (name, world position, screen pixel, then sprite,
	/// text, toggle and animation state where present), followed by one line for each active vector
	/// line.
	/// </summary>
	public static string Show()
	{
		var regels = new List<string> { "level " + Player.level };
		foreach (GameObject go in Player.scene)
		{
			if (!go.activeInHierarchy)
				continue;
			// With no main camera, the pixel shown is the world position itself.
			Vector3 p = go.transform.position, s = Camera.main?.WorldToScreenPoint(p) ?? p;
			string regel = $"{go.name} {p} px ({s.x:0}, {s.y:0})";
			if (go.GetComponent(typeof(tk2dSprite)) is tk2dSprite sprite)
				regel += $" sprite {sprite.spriteNames[sprite.spriteId]} {sprite.color}";
			if (go.GetComponent(typeof(tk2dTextMesh)) is tk2dTextMesh mesh)
				regel += $" text \"{mesh.shownText}\"";
			if (go.GetComponent(typeof(Text)) is Text tekst)
				regel += $" text \"{tekst.text.Replace("\n", " ")}\"";
			if (go.GetComponent(typeof(Toggle)) is Toggle t)
				regel += t.isOn ? " on" : " off";
			if (go.GetComponent(typeof(tk2dSpriteAnimator)) is tk2dSpriteAnimator a)
				regel += a.playing ? " animation playing" : " animation stopped";
			regels.Add(regel);
		}
		foreach (VectorLine lijn in VectorLine.lines)
			if (lijn.active)
				regels.Add($"line {lijn.name} {lijn.color} {lijn.shown.Length} points");
		return string.Join("\n", regels);
	}

	static void Main()
	{
		Start();
		string regel;
		// Runs until standard input ends.
		while ((regel = Console.ReadLine()) != null)
			Command(regel);
	}
}
