// What every test shares: a fresh start of the example (menu2, as `dotnet run --project example` starts), everything
// the engine reports collected, and the input given as the example's commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SpelTest : IDisposable
{
	protected readonly List<string> gemeld = new List<string>();

	protected SpelTest()
	{
		// As first installed: no high score, the options as Globals has them.
		PlayerPrefs.SetInt("highscore", 0);
		PlayerPrefsX.SetBool("obstakels", false);
		PlayerPrefsX.SetBool("grotevliegtuigen", false);
		PlayerPrefsX.SetBool("animatedwater", true);
		PlayerPrefsX.SetBool("schaduwen", true);
		PlayerPrefsX.SetBool("sound", true);
		// Set before Start, so the start's own reports are collected too.
		Player.Report = gemeld.Add;
		Host.Start();
	}

	// No script threw.
	public void Dispose() => Assert.DoesNotContain(gemeld, g => g.StartsWith("exception"));

	protected void Doe(params string[] opdrachten)
	{
		foreach (string opdracht in opdrachten)
			Host.Command(opdracht);
	}

	protected static GameObject Vind(string naam) => Player.scene.Find(go => go.name == naam);

	protected static T Van<T>(GameObject go) where T : Component => (T)go.GetComponent(typeof(T));

	protected static T Van<T>(string naam) where T : Component => Van<T>(Vind(naam));

	protected static string Pixel(Vector3 p)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(p);
		return $"{s.x:0} {s.y:0}";
	}

	// Play: carrier2 has started and placed its first aircraft. Unless asked, no collision ends the game, as after a
	// first explosion (Globals.ontploft).
	protected void Speel(bool botsingen = false)
	{
		Doe("click Playbutton", "frames 1");
		// This is set after the first frame. True means collisions are off.
		Globals.ontploft = !botsingen;
	}

	// Random seeded so that the next aircraft to come is a Chinook from above or below.
	protected static void VolgendeChinook()
	{
		// This tries seeds 0 to 999 and keeps the first whose first two draws fit. Then it reseeds
		// with that seed, so the game draws those same values. No fit out of 1000 throws.
		UnityEngine.Random.seed = Enumerable.Range(0, 1000).First(z =>
		{
			UnityEngine.Random.seed = z;
			return UnityEngine.Random.value > 0.75f && UnityEngine.Random.Range(0, 4) < 2;
		});
	}

	/// <summary>
	/// Aircraft are the clones at the root; children are not counted.
	/// </summary>
	protected static List<GameObject> Vliegtuigen() => Player.scene.FindAll(go => go.transform.parent == null && go.name.EndsWith("(Clone)"));

	// The first aircraft that is well inside the screen and clear of the carrier, waiting for it.
	protected GameObject Binnen(string soort = "", GameObject behalve = null)
	{
		for (int i = 0; i < 3000; i++, Doe("frames 1"))
			foreach (GameObject v in Vliegtuigen())
				if (v.name.StartsWith(soort) && v != behalve && Math.Abs(v.transform.position.x) < 11 && Math.Abs(v.transform.position.y) is < 5.5f and > 2.5f)
					return v;
		throw new Exception("no aircraft came in");
	}

	// Press at the first point, drag through the others in small steps, release at the last.
	protected void Sleep(params Vector3[] punten)
	{
		Trek(punten);
		Doe("up " + Pixel(punten[punten.Length - 1]));
	}

	// The same, still held at the last point.
	protected void Trek(params Vector3[] punten)
	{
		Doe("down " + Pixel(punten[0]));
		for (int i = 1; i < punten.Length; i++)
		{
			// Steps are at most 0.25 units in the xy plane, each a frame: one unit gives 1 / 0.25
			// + 1 = 5 moves.
			int stappen = (int)(Vector2.Distance(punten[i - 1], punten[i]) / 0.25f) + 1;
			for (int s = 1; s <= stappen; s++)
				Doe("move " + Pixel(punten[i - 1] + (punten[i] - punten[i - 1]) * ((float)s / stappen)));
		}
	}

	// A path from the aircraft into its own landing zone, round the carrier: a runway from its left end, the helipad
	// from above or below.
	protected static Vector3[] NaarLanding(GameObject v)
	{
		Vector3 p = v.transform.position;
		// The path rounds the carrier on the aircraft's own side.
		float zijde = p.y > 0 ? 5 : -5;
		if (v.name == "Chinook(Clone)")
			return new[] { p, new Vector3(p.x, zijde, 0), new Vector3(7, zijde, 0), new Vector3(7, 0, 0) };
		float y = v.name == "Vliegtuig2(Clone)" ? 1.5f : -1.5f;
		// The path drops to the runway's y at x -8, left of its end at -5, and runs along it to
		// -3.
		return new[] { p, new Vector3(p.x, zijde, 0), new Vector3(-8, zijde, 0), new Vector3(-8, y, 0), new Vector3(-3, y, 0) };
	}
}
