// What every test shares: a fresh start of the example (menu2, as `dotnet run --project example` starts), everything
// the engine reports collected, and the input given as the example's commands.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SpelTest
{
	protected readonly List<string> gemeld = new List<string>();

	protected SpelTest()
	{
		PlayerPrefs.DeleteAll();
		Globals.obstakels = Globals.grotevliegtuigen = false;
		Globals.animatedwater = Globals.schaduwen = Globals.sound = true;
		Player.Report = gemeld.Add;
		Host.Start();
	}

	protected void Doe(params string[] opdrachten)
	{
		foreach (string opdracht in opdrachten)
			Host.Command(opdracht);
	}

	protected static GameObject Vind(string naam) => Player.scene.Find(go => go.name == naam);

	protected static T Van<T>(string naam) where T : Component => (T)Vind(naam).GetComponent(typeof(T));

	// The screen pixel of a world point, as the example's commands take it.
	protected static string Pixel(Vector3 p)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(p);
		return $"{s.x:0} {s.y:0}";
	}
}
