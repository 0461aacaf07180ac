// Jobs 6-10 and 12-14 of the game (carrier2), through the example's scene, frames and mouse.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vectrosity;
using Xunit;

public class GameTests : SpelTest
{
	/// <summary>
	/// The visible half-width and half-height in world units: an orthographic size of 7.2 times
	/// 1280 / 720 gives 12.8.
	/// </summary>
	static readonly float breedte = 12.8f, hoogte = 7.2f;

	static bool BuitenScherm(Vector3 p) => Math.Abs(p.x) > breedte || Math.Abs(p.y) > hoogte;

	/// <summary>
	/// Only an active line counts, so a line that has been switched off reads as null.
	/// </summary>
	static VectorLine Lijn(string naam) => VectorLine.lines.Find(l => l.active && l.name == naam);

	/// <summary>
	/// The arrows of an aircraft's landing place: the helipad's four for the Chinook, runway 2's
	/// arrow for Vliegtuig2, and runway 1's for the others.
	/// </summary>
	static string[] Pijlen(GameObject v) => v.name == "Chinook(Clone)"
		? new[] { "landingspijl3a", "landingspijl3b", "landingspijl3c", "landingspijl3d" }
		: new[] { v.name == "Vliegtuig2(Clone)" ? "landingspijl2" : "landingspijl1" };

	[Fact]
	public void StartShowsTheHudAndActsOnTheOptions()
	{
		PlayerPrefs.SetInt("highscore", 7);
		// Both options start the opposite way, so these clicks stop the water and show the
		// obstacle.
		Doe("click Toggleanimatedwater", "click Toggleobstakels");
		Speel();
		Assert.Equal("HIGHSCORE: 7", Van<tk2dTextMesh>("highscoretext").shownText);
		Assert.Equal("AIRCRAFT LANDED: 0", Van<tk2dTextMesh>("landedtext").shownText);
		Assert.False(Van<tk2dSpriteAnimator>("water").playing);
		Assert.True(Vind("obstakel").activeSelf);
		// The pause button ends 0.7 units inside the right edge, at 12.1.
		Assert.Equal(breedte - 0.7f, Vind("pauzeknop").transform.position.x, 3);
	}

	[Fact]
	public void AircraftArriveFromOutsideWithAnExclamationMarkAtTheEdge()
	{
		Speel();
		GameObject v = Assert.Single(Vliegtuigen());
		Assert.True(BuitenScherm(v.transform.position));
		GameObject teken = v.transform.FindChild("UitroepTeken").gameObject;
		Doe("frames 1");
		Vector3 p = teken.transform.position;
		// The mark lies at most 0.6 units inside the nearest screen edge.
		Assert.True(Math.Min(breedte - Math.Abs(p.x), hoogte - Math.Abs(p.y)) is >= 0 and < 0.6f);
		// On the aircraft's way in.
		Vector3 naar = p - v.transform.position;
		naar.z = 0;
		Assert.True(Vector3.Angle(naar, v.transform.up) < 10);
		// It pulses: it grows, then shrinks.
		float begin = Van<tk2dSprite>(teken).scale.x;
		Doe("frames 30");
		float groot = Van<tk2dSprite>(teken).scale.x;
		Doe("frames 30");
		Assert.True(groot > begin && Van<tk2dSprite>(teken).scale.x < groot);
		Doe("frames 150");
		Assert.False(teken.activeSelf);
		Assert.Single(Vliegtuigen());
		// The second aircraft arrives between 431 and 650 frames after Speel.
		Doe("frames 220");
		Assert.Equal(2, Vliegtuigen().Count);
	}

	[Fact]
	public void TheIntervalStepsAfterEightAircraft()
	{
		Speel();
		// The frame counts fix the arrival times: nine aircraft by frame 3390, none of the first
		// eight a Vliegtuig3, no tenth for the next 660 frames, then one within 60 frames and an
		// eleventh within the following 300.
		Doe("frames 3390");
		Assert.Equal(9, Vliegtuigen().Count);
		Assert.DoesNotContain(Vliegtuigen().Take(8), v => v.name == "Vliegtuig3(Clone)");
		Doe("frames 660");
		Assert.Equal(9, Vliegtuigen().Count);
		Doe("frames 60");
		Assert.Equal(10, Vliegtuigen().Count);
		Doe("frames 300");
		Assert.Equal(11, Vliegtuigen().Count);
	}

	[Fact]
	public void AircraftFlyStraightAndTurnBackAtTheEdges()
	{
		Speel();
		VolgendeChinook();
		Doe("frames 430");
		GameObject chinook = Vliegtuigen()[1];
		Assert.Equal("Chinook(Clone)", chinook.name);
		Quaternion richting = chinook.transform.rotation;
		// The position projected on the Chinook's up axis; when that value falls, it has moved
		// backwards along its heading.
		float vorige = Vector3.Dot(chinook.transform.position, chinook.transform.up), omkeer = 0;
		var binnen = new HashSet<GameObject>();
		// 120 samples 30 frames apart cover 60 seconds.
		for (int s = 0; s < 120; s++)
		{
			Doe("frames 30");
			// Once in, each stays in.
			foreach (GameObject v in Vliegtuigen())
			{
				Vector3 p = v.transform.position;
				if (binnen.Contains(v))
					Assert.True(Math.Abs(p.x) < breedte + 0.5f && Math.Abs(p.y) < hoogte + 0.5f, v.name + p);
				else if (!BuitenScherm(p))
					binnen.Add(v);
			}
			// The Chinook doesn't turn: it flies backwards.
			Assert.True(Quaternion.Angle(richting, chinook.transform.rotation) < 0.01f);
			float nu = Vector3.Dot(chinook.transform.position, chinook.transform.up);
			if (nu < vorige)
				omkeer++;
			vorige = nu;
		}
		Assert.True(omkeer > 0);
	}

	[Fact]
	public void PressingAndDraggingDrawsThePathThatTheAircraftFollows()
	{
		Speel();
		GameObject v = Binnen();
		// midden lies at 40% of the way from the screen centre to p, and zij lies 2 units from
		// midden toward y 0: p = (14, 5) gives midden (5.6, 2) and zij (5.6, 0).
		Vector3 p = v.transform.position, midden = new Vector3(p.x * 0.4f, p.y * 0.4f, 0), zij = midden + new Vector3(0, p.y > 0 ? -2 : 2, 0);
		Doe("down " + Pixel(p));
		Assert.All(Pijlen(v), pijl => Assert.True(Vind(pijl).activeSelf));
		Assert.Contains("sound click", gemeld);
		Sleep(p, midden, zij);
		VectorLine dik = Lijn("DikkeLijn"), dun = Lijn("DunneLijn");
		Assert.True(dik.shown.Length > 10);
		// Smoothed along the drag: every point of the line near the path.
		Assert.All(dik.shown, q => Assert.True(Math.Min(Afstand(q, p, midden), Afstand(q, midden, zij)) < 0.6f));
		Assert.True(dun.shown.Length > 10);
		Assert.All(Pijlen(v), pijl => Assert.False(Vind(pijl).activeSelf));
		// The green channel of the thick line depends on the aircraft type.
		Assert.Equal(v.name == "Vliegtuig2(Clone)" ? 1 : v.name == "Chinook(Clone)" ? 0.94f : 0.71f, dik.color.g, 3);
		Doe("frames 70");
		Assert.False(dik.active);
		Assert.True(dun.active);
		// It flies the path to its end.
		float dichtst = float.MaxValue;
		// Within 1800 frames, which is 30 seconds, the aircraft must come within 0.2 of the last
		// segment.
		for (int i = 0; i < 1800; i++, Doe("frames 1"))
			dichtst = Math.Min(dichtst, Afstand(v.transform.position, midden, zij));
		Assert.True(dichtst < 0.2f);
		// Its shadow follows it.
		Assert.Equal(v.transform.position.x - 1, v.transform.FindChild("schaduw").position.x, 3);
	}

	/// <summary>
	/// Gives the distance in the xy plane from q to segment ab, with the projection parameter t
	/// clamped to 0..1. For a (0, 0), b (4, 0) and q (5, 3), t = 20 / 16 is clamped to 1, giving
	/// √10 ≈ 3.16.
	/// </summary>
	static float Afstand(Vector3 q, Vector3 a, Vector3 b)
	{
		q.z = a.z = b.z = 0;
		float t = Math.Clamp(Vector3.Dot(q - a, b - a) / Vector3.Dot(b - a, b - a), 0, 1);
		return Vector3.Distance(q, a + (b - a) * t);
	}

	[Fact]
	public void APathIntoItsLandingZoneLandsTheAircraftAndCounts()
	{
		Speel();
		GameObject v = Binnen();
		// Character 9 of "Vliegtuig2(Clone)" is '2', which gives "wit2".
		string wit = v.name == "Chinook(Clone)" ? "witheli" : "wit" + v.name[9];
		Sleep(NaarLanding(v));
		Assert.All(Pijlen(v), pijl => Assert.True(Van<Pijlscript>(pijl).animatie));
		tk2dSprite sprite = Van<tk2dSprite>(v);
		Assert.Equal(wit, sprite.spriteNames[sprite.spriteId]);
		Assert.Contains("sound select", gemeld);
		for (int i = 0; i < 12000 && Van<VliegTuigScript>(v).geland == false; i++)
			Doe("frames 1");
		// A landed aircraft ends at 0.7 of its scale.
		Assert.Equal(0.7f, v.transform.localScale.x);
		Assert.Contains("sound landing", gemeld);
		Assert.Equal("AIRCRAFT LANDED: 1", Van<tk2dTextMesh>("landedtext").shownText);
		Assert.Equal("SCORE: 1", Van<tk2dTextMesh>("scoretext").shownText);
		// A landed aircraft can't be picked up again.
		Sleep(v.transform.position, v.transform.position + new Vector3(3, 0, 0));
		Assert.Equal(wit, sprite.spriteNames[sprite.spriteId]);
		Doe("frames 120");
		// After landing the aircraft fades, and it leaves the scene within 320 frames.
		Assert.True(sprite.color.a < 0.6f);
		Doe("frames 200");
		Assert.DoesNotContain(v, Player.scene);
	}

	[Fact]
	public void AnAircraftHeldWhileItLandsGoesWhenReleased()
	{
		Speel();
		GameObject v = Binnen();
		Vector3[] pad = NaarLanding(v);
		Trek(pad);
		for (int i = 0; i < 12000 && !Van<VliegTuigScript>(v).geland; i++)
			Doe("frames 1");
		Doe("frames 300");
		// While the aircraft is still held, it stays in the scene even after fading past alpha 0;
		// releasing it removes it one frame later.
		Assert.True(Van<tk2dSprite>(v).color.a < 0);
		Assert.Contains(v, Player.scene);
		Doe("up " + Pixel(pad[pad.Length - 1]), "frames 1");
		Assert.DoesNotContain(v, Player.scene);
	}

	[Fact]
	public void TheChinookLandsOnTheHelipad()
	{
		Speel();
		VolgendeChinook();
		GameObject chinook = Binnen("Chinook");
		Sleep(NaarLanding(chinook));
		Assert.Equal("witheli", Van<tk2dSprite>(chinook).spriteNames[Van<tk2dSprite>(chinook).spriteId]);
		for (int i = 0; i < 12000 && !Van<VliegTuigScript>(chinook).geland; i++)
			Doe("frames 1");
		Assert.Equal("AIRCRAFT LANDED: 1", Van<tk2dTextMesh>("landedtext").shownText);
		// The Chinook must end within 1.8 of the helipad centre, at z 50.
		Assert.True(Vector3.Distance(new Vector3(7, 0, 50), chinook.transform.position) < 1.8f);
	}

	[Fact]
	public void APathIntoARunwayFromTheWrongSideStaysAPlainPath()
	{
		Speel();
		GameObject v = Binnen("Vliegtuig");
		Vector3 p = v.transform.position;
		float y = v.name == "Vliegtuig2(Clone)" ? 1.5f : -1.5f, zijde = p.y > 0 ? 5 : -5;
		// The path enters runway 1 or 2 from x 5 and heads toward -x, against the approach along
		// +x, so it never counts as a landing path.
		Sleep(p, new Vector3(p.x, zijde, 0), new Vector3(5, zijde, 0), new Vector3(5, y, 0), new Vector3(-3, y, 0));
		Assert.DoesNotContain("sound select", gemeld);
		Doe("frames 6000");
		Assert.False(Van<VliegTuigScript>(v).geland);
		Assert.Equal(0, Van<tk2dSprite>(v).spriteId);
		Assert.Equal("AIRCRAFT LANDED: 0", Van<tk2dTextMesh>("landedtext").shownText);
	}

	[Fact]
	public void ARunwayOfAnotherTypeIsNoLandingZone()
	{
		Speel();
		GameObject v = Binnen("Vliegtuig");
		Vector3 p = v.transform.position;
		// The path takes the other type's runway, approaching along +x from x -8.
		float y = v.name == "Vliegtuig2(Clone)" ? -1.5f : 1.5f, zijde = p.y > 0 ? 5 : -5;
		Sleep(p, new Vector3(p.x, zijde, 0), new Vector3(-8, zijde, 0), new Vector3(-8, y, 0), new Vector3(-3, y, 0));
		Assert.Equal(0, Van<tk2dSprite>(v).spriteId);
		Assert.All(new[] { "landingspijl1", "landingspijl2" }, pijl => Assert.False(Vind(pijl).activeSelf));
	}

	[Fact]
	public void ObstaclesAndBigAircraftMultiplyTheScore()
	{
		Doe("click Toggleobstakels", "click Togglegrotevliegtuigen");
		Speel();
		GameObject v = Binnen();
		Sleep(NaarLanding(v));
		Doe("frames 6000");
		// With both options on, one landing scores 10.
		Assert.Equal("SCORE: 10", Van<tk2dTextMesh>("scoretext").shownText);
	}

	[Fact]
	public void PauseHidesTheAircraftAndStopsArrivalsUntilContinue()
	{
		Speel();
		Doe("frames 60");
		GameObject v = Assert.Single(Vliegtuigen());
		string knop = Pixel(Vind("pauzeknop").transform.position);
		Doe("down " + knop, "up " + knop);
		Assert.True(Vind("pauzegui").activeSelf);
		Assert.False(v.activeSelf);
		// 900 paused frames bring no new aircraft.
		Doe("frames 900");
		Assert.Single(Vliegtuigen());
		Doe("down " + knop, "up " + knop);
		Assert.False(Vind("pauzegui").activeSelf);
		Assert.True(v.activeSelf);
		// Continue on the pause screen does the same.
		Doe("down " + knop, "up " + knop);
		string verder = Pixel(Vind("pauzegui").transform.FindChild("gadoorknop").position);
		Doe("down " + verder, "up " + verder);
		Assert.False(Vind("pauzegui").activeSelf);
		Assert.True(v.activeSelf);
		Doe("frames 500");
		Assert.Equal(2, Vliegtuigen().Count);
	}

	[Fact]
	public void BigAircraftCrossTheScreenWhenSwitchedOn()
	{
		Doe("click Togglegrotevliegtuigen");
		Speel();
		// A fixed seed makes the choice and path of the large aircraft the same on every run.
		UnityEngine.Random.seed = 1;
		string[] groot = { "Vliegtuig1Groot", "Vliegtuig2Groot", "Vliegtuig3Groot", "ChinookGroot" };
		GameObject g = null;
		for (int i = 0; i < 7200 && g == null; i++, Doe("frames 1"))
			g = groot.Select(Vind).FirstOrDefault(o => o.activeSelf);
		Assert.NotNull(g);
		Vector3 van = g.transform.position;
		Assert.True(BuitenScherm(van));
		Doe("frames 60");
		Vector3 richting = g.transform.position - van;
		while (g.activeSelf)
			Doe("frames 1");
		Vector3 naar = g.transform.position;
		Assert.True(BuitenScherm(naar) && naar.z == 20);
		// The crossing is a straight line, within 1 degree of its first second of flight.
		Assert.True(Vector3.Angle(richting, naar - van) < 1);
	}

	[Fact]
	public void SoundOffPlaysNothing()
	{
		Doe("click Togglesound");
		Speel();
		GameObject v = Binnen();
		Sleep(NaarLanding(v));
		Doe("frames 6000");
		Assert.True(Van<VliegTuigScript>(v).geland);
		// Not a single "sound" report may appear, from the first click through to the landing.
		Assert.DoesNotContain(gemeld, g => g.StartsWith("sound"));
	}

	[Fact]
	public void ShadowsOffHideThem()
	{
		Doe("click Toggleschaduwen");
		Speel();
		Doe("frames 2");
		// The shadow is hidden within two frames.
		Assert.False(Vliegtuigen()[0].transform.FindChild("schaduw").gameObject.activeSelf);
	}
}
