// The two scenes of the game, built in code as the Unity editor would have them: every public field that the scripts
// read is wired. Art is a blank placeholder: a sprite is only its names, a renderer only its size.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu and Carrier are the builders that Host registers; Player.Load clears the scene and then
/// calls one of them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The parent is set before localPosition, so x, y and z are taken relative to the parent. With
	/// spriteId at 0 the first name shows: ("vliegtuig1", "wit1") shows "vliegtuig1" until the id
	/// becomes 1.
	/// </summary>
	static GameObject Maak(string naam, float x, float y, float z, Transform ouder = null, params string[] sprites)
	{
		var go = new GameObject(naam);
		go.transform.parent = ouder;
		go.transform.localPosition = new Vector3(x, y, z);
		if (sprites.Length > 0)
			go.AddComponent<tk2dSprite>().spriteNames = sprites;
		return go;
	}

	/// <summary>
	/// Returns the object so that hiding can wrap a Maak call inside a field assignment.
	/// </summary>
	static GameObject Verborgen(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The sprite is named as the button, and the sphere collider gives a press something to hit.
	/// </summary>
	static GameObject Knop(string naam, float x, float y, float z, Transform ouder)
	{
		GameObject knop = Maak(naam, x, y, z, ouder, naam);
		knop.layer = 13;
		knop.AddComponent<SphereCollider>();
		return knop;
	}

	public static void Menu()
	{
		var menu = new GameObject("Menu").AddComponent<Menu>();
		menu.mainpanel = Maak("mainpanel", 0, 0, 0);
		menu.optionspanel = Verborgen(Maak("optionspanel", 0, 0, 0));
		// The loading bar and the options panel start hidden; the menu's methods switch them.
		menu.loadingbar = Verborgen(Maak("loadingbar", 0, -3, 0, null, "loadingbar"));
		menu.highscoretext = Maak("highscoretext", 0, 3, 0);
		menu.highscoretext.AddComponent<Text>();
		// The five toggles, each named as its field and its method (Toggleobstakels) in Menu.
		foreach (FieldInfo veld in typeof(Menu).GetFields().Where(v => v.Name.StartsWith("toggle")))
		{
			// Each toggle is a child of the options panel, so it is inactive in the hierarchy
			// while that panel is hidden.
			GameObject toggle = Maak(veld.Name, 0, 0, 0, menu.optionspanel.transform);
			toggle.AddComponent<Toggle>();
			veld.SetValue(menu, toggle);
		}
	}

	/// <summary>
	/// Builds one aircraft template. Its sprite names are the lowercased name and then its white
	/// name, so "Vliegtuig2" gets ["vliegtuig2", "wit2"]. The sounds are taken in the order click,
	/// select, landing.
	/// </summary>
	static GameObject Vliegtuig(string naam, string wit, float grootte, float straal, AudioClip[] geluiden, Material lijn)
	{
		GameObject go = Maak(naam, 0, 0, 0, null, naam.ToLower(), wit);
		go.layer = 8;
		var script = go.AddComponent<VliegTuigScript>();
		go.AddComponent<Renderer>().size = new Vector3(grootte, grootte, 0);
		go.AddComponent<SphereCollider>().radius = straal;
		go.AddComponent<AudioSource>();
		script.lineMaterial1 = lijn;
		script.clickgeluid = geluiden[0];
		script.selectgeluid = geluiden[1];
		script.landinggeluid = geluiden[2];
		// The shadow sits one unit left of the aircraft and starts hidden.
		script.schaduw = Verborgen(Maak("schaduw", -1, -2, 1, go.transform, "schaduw"));
		script.gevarenzone = Maak("Gevarenzone", 0, 0, 0, go.transform, "gevarenzone");
		GameObject collider = Maak("Collider", 0, 0, 0, go.transform);
		GameObject uitroep = Maak("UitroepTeken", 0, 0, -1, go.transform, "uitroepteken");
		uitroep.AddComponent<Renderer>().size = new Vector3(1, 1, 0);
		uitroep.AddComponent<UitroepTekenScript>();
		// An aircraft other than the Chinook gets one trigger on its Collider child, at 0.8 of its
		// radius: 0.9 becomes 0.72 for Vliegtuig1.
		if (naam != "Chinook")
			Botsing(collider, go, straal * 0.8f);
		else
		{
			// The Chinook is boxed half as wide as it is long (3.6 gives 1.8 by 3.6), and its two
			// rotors, one unit ahead and one behind, are the triggers at the full radius.
			go.AddComponent<BoxCollider>().size = new Vector3(grootte / 2, grootte, 1);
			Maak("Gevarenzone2", 0, -1, 0, go.transform, "gevarenzone");
			script.rotor = Maak("rotor", 0, 1, -0.5f, collider.transform, "rotor");
			script.rotor2 = Maak("rotor2", 0, -1, -0.5f, collider.transform, "rotor");
			Botsing(script.rotor, go, straal);
			Botsing(script.rotor2, go, straal);
		}
		// Only clones of this template play; the template and its children leave the scene.
		Player.Prefab(go);
		return go;
	}

	// A collision collider of the aircraft: a trigger with BotsingScript.
	static void Botsing(GameObject go, GameObject vliegtuig, float straal)
	{
		SphereCollider bol = go.AddComponent<SphereCollider>();
		bol.radius = straal;
		bol.isTrigger = true;
		go.AddComponent<BotsingScript>().vliegtuig = vliegtuig;
	}

	/// <summary>
	/// The endpoints lie at plus and minus eind along local x. Runway 1 at x -1 with eind 3 has
	/// them at x -4 and 2, while the helipad's eind of 0 puts both at its centre.
	/// </summary>
	static GameObject Landingsplek(string naam, int laag, float x, float y, float lengte, float eind)
	{
		GameObject plek = Maak(naam, x, y, 90, null, naam);
		plek.layer = laag;
		plek.AddComponent<BoxCollider>().size = new Vector3(lengte, 1.2f, 20);
		Maak("eindpunt", -eind, 0, 0, plek.transform);
		Maak("eindpunt2", eind, 0, 0, plek.transform);
		return plek;
	}

	static GameObject Pijl(string naam, float x, float y, float naarX, float naarY)
	{
		// Each arrow starts hidden at z 30.
		GameObject pijl = Verborgen(Maak(naam, x, y, 30, null, "landingspijl"));
		((tk2dSprite)pijl.GetComponent(typeof(tk2dSprite))).color = new Color(1, 0.71f, 0, 1);
		// The point object has no parent, so naarX and naarY are world coordinates of the spot the
		// arrow aims at.
		pijl.AddComponent<Pijlscript>().point = Maak(naam + "punt", naarX, naarY, 30);
		return pijl;
	}

	static GameObject Groot(string naam)
	{
		// The large aircraft start hidden at z 20, which is where the tests expect them to be when
		// they leave.
		GameObject groot = Verborgen(Maak(naam, 0, 0, 20, null, naam.ToLower()));
		groot.AddComponent<Renderer>().size = new Vector3(6, 6, 0);
		return groot;
	}

	public static void Carrier()
	{
		// At Unity's default z: the press cast (50 long) reaches the aircraft at z 40, not the landed ones at z 50.
		GameObject camera = Maak("Main Camera", 0, 0, -10);
		// An orthographic size of 7.2 is the half-height; at 1280 by 720 the half-width is 7.2 ×
		// 1280 / 720 = 12.8 world units.
		camera.AddComponent<Camera>().orthographicSize = 7.2f;
		var gm = camera.AddComponent<GameManager>();
		gm.water = Maak("water", 0, 0, 100, null, "water");
		gm.water.AddComponent<tk2dSpriteAnimator>();
		gm.clouds = Maak("clouds", 0, 0, 10, null, "clouds");

		// All four aircraft share the same three clips and the same line material.
		AudioClip[] geluiden = { new AudioClip { name = "click" }, new AudioClip { name = "select" }, new AudioClip { name = "landing" } };
		var lijn = new Material { name = "lijn" };
		gm.vliegtuig1 = Vliegtuig("Vliegtuig1", "wit1", 2, 0.9f, geluiden, lijn);
		gm.vliegtuig2 = Vliegtuig("Vliegtuig2", "wit2", 2.4f, 1.1f, geluiden, lijn);
		gm.vliegtuig3 = Vliegtuig("Vliegtuig3", "wit3", 3, 1.3f, geluiden, lijn);
		gm.helicopter = Vliegtuig("Chinook", "witheli", 3.6f, 0.8f, geluiden, lijn);
		gm.vliegtuig1Groot = Groot("Vliegtuig1Groot");
		gm.vliegtuig2Groot = Groot("Vliegtuig2Groot");
		gm.vliegtuig3Groot = Groot("Vliegtuig3Groot");
		gm.helicopterGroot = Groot("ChinookGroot");

		// The carrier: the runway of aircraft 1 and 3 (approached along +x), that of aircraft 2, and the helipad.
		Landingsplek("landingsbaan1", 9, -1, -1.5f, 8, 3);
		Landingsplek("landingsbaan2", 10, -1, 1.5f, 8, 3);
		Landingsplek("helipad", 11, 7, 0, 2, 0);
		// The runway arrows start at x -7 and point 1.5 units toward +x. The four helipad arrows
		// approach (7, 0) from above, below, left and right.
		gm.landingspijl1 = Pijl("landingspijl1", -7, -1.5f, -5.5f, -1.5f);
		gm.landingspijl2 = Pijl("landingspijl2", -7, 1.5f, -5.5f, 1.5f);
		gm.landingspijl3a = Pijl("landingspijl3a", 7, 2.5f, 7, 1.5f);
		gm.landingspijl3b = Pijl("landingspijl3b", 7, -2.5f, 7, -1.5f);
		gm.landingspijl3c = Pijl("landingspijl3c", 4.5f, 0, 5.5f, 0);
		gm.landingspijl3d = Pijl("landingspijl3d", 9.5f, 0, 8.5f, 0);

		gm.explosie = Verborgen(Maak("explosie", 0, 0, 30, null, "explosie"));
		gm.explosie.AddComponent<tk2dSpriteAnimator>();
		// The obstacle is placed where the obstacle test steers its aircraft, (4, -4.5).
		gm.obstakel = Verborgen(Maak("obstakel", 4, -4.5f, 40, null, "obstakel"));
		gm.obstakel.AddComponent<SphereCollider>().radius = 0.8f;

		gm.pauzeknop = Knop("pauzeknop", 12, 6.5f, 5, null);
		gm.pauzegui = Verborgen(Maak("pauzegui", 0, 0, 5, null, "pauzescherm"));
		// Only the pause screen's buttons are stored in GameManager fields. The game-over buttons
		// are found by their child names under gameovergui.
		gm.continueknop = Knop("gadoorknop", -2, 0, 0, gm.pauzegui.transform);
		gm.menuknop = Knop("menuknop", 2, 0, 0, gm.pauzegui.transform);
		gm.gameovergui = Verborgen(Maak("gameovergui", 0, 0, 5, null, "gameoverscherm"));
		Knop("gadoorknop", -3, -2, 0, gm.gameovergui.transform);
		Knop("menuknop", -1, -2, 0, gm.gameovergui.transform);
		Knop("rateknop", 1, -2, 0, gm.gameovergui.transform);
		Knop("shareknop", 3, -2, 0, gm.gameovergui.transform).AddComponent<SharePlugin>();

		gm.highscoretext = Maak("highscoretext", -9, 6.5f, 5);
		gm.landedtext = Maak("landedtext", -2, 6.5f, 5);
		gm.scoretext = Maak("scoretext", 5, 6.5f, 5);
		// Each HUD text shows only what has been committed to its shownText.
		foreach (GameObject tekst in new[] { gm.highscoretext, gm.landedtext, gm.scoretext })
			tekst.AddComponent<tk2dTextMesh>();
	}
}
