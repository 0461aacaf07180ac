// Job 11: aircraft that meet end the game; the game-over screen's buttons.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : SpelTest
{
	/// <summary>
	/// Presses and releases on the centre of the named game-over button, which takes two frames.
	/// </summary>
	void Druk(string knop)
	{
		string pixel = Pixel(Vind("gameovergui").transform.FindChild(knop).position);
		Doe("down " + pixel, "up " + pixel);
	}

	/// <summary>
	/// Gives the world positions of an aircraft's collision triggers: its Collider child for a
	/// plane, and the two rotors for the Chinook, whose Collider child has no collider of its own.
	/// </summary>
	static Vector3[] Botsing(GameObject v) => new[] { "Collider", "Collider/rotor", "Collider/rotor2" }
		.Select(v.transform.FindChild).Where(t => t?.collider != null).Select(t => t.position).ToArray();

	[Fact]
	public void TwoAircraftThatMeetExplodeAndEndTheGame()
	{
		Speel();
		// One landing comes first, so the crash ends a game whose score is 1.
		GameObject geland = Binnen();
		Sleep(NaarLanding(geland));
		while (Player.scene.Contains(geland))
			Doe("frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("highscore"));

		// Two aircraft along one path, round the carrier, each from its own end; then collisions count.
		GameObject a = Binnen("Vliegtuig"), b = Binnen("Vliegtuig", a);
		Vector3 pa = a.transform.position, pb = b.transform.position;
		// The path goes round the carrier on the side where the two aircraft together lie, at y 5
		// or -5.
		float y = pa.y + pb.y > 0 ? 5 : -5;
		Sleep(pa, new Vector3(pa.x, y, 0), new Vector3(pb.x, y, 0), pb);
		// b flies the same path in reverse, so the two aircraft meet head-on.
		Sleep(b.transform.position, pb, new Vector3(pb.x, y, 0), new Vector3(pa.x, y, 0), pa);
		Globals.ontploft = false;
		GameObject explosie = Vind("explosie");
		// The loop is capped at 6000 frames, which is 100 seconds.
		for (int i = 0; i < 6000 && !explosie.activeSelf; i++)
			Doe("frames 1");

		// At the point where two collision colliders of two aircraft met: those two have their colliders off.
		Assert.True(explosie.activeSelf);
		GameObject[] botsers = Vliegtuigen().Where(v => !v.collider.enabled).ToArray();
		Assert.Equal(2, botsers.Length);
		// The explosion must sit at the midpoint of one pair of colliding triggers.
		Assert.Contains(explosie.transform.position, from p in Botsing(botsers[0]) from q in Botsing(botsers[1]) select (p + q) * 0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
		// The game-over screen appears between 56 and 65 frames after the explosion.
		Doe("frames 55");
		Assert.False(Vind("gameovergui").activeSelf);
		Doe("frames 10");
		Assert.True(Vind("gameovergui").activeSelf);
		Assert.DoesNotContain(Vliegtuigen(), v => v.activeSelf);

		Druk("menuknop");
		Doe("frames 1");
		Assert.Equal("menu2", Player.level);
		// The menu shows the new high score when it is loaded again.
		Assert.Equal("High Score\n1", Van<Text>("highscoretext").text);
	}

	[Fact]
	public void TheObstacleEndsTheGameAndTheGameOverButtonsWork()
	{
		// The saved high score of 3 beats this game's score of 0, so it must stay 3.
		PlayerPrefs.SetInt("highscore", 3);
		Doe("click Toggleobstakels");
		Speel();
		GameObject v = Binnen("Vliegtuig");
		Globals.ontploft = false;
		Vector3 p = v.transform.position;
		Sleep(p, new Vector3(p.x, -4.5f, 0), new Vector3(4, -4.5f, 0));
		for (int i = 0; i < 6000 && !Vind("gameovergui").activeSelf; i++)
			Doe("frames 1");
		Assert.True(Vind("gameovergui").activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("highscore"));
		// The pause button no longer pauses, nor brings the aircraft back.
		string knop = Pixel(Vind("pauzeknop").transform.position);
		// Two press-and-release pairs would pause and then resume; after game over, neither one
		// shows the pause screen.
		Doe("down " + knop, "up " + knop, "down " + knop, "up " + knop);
		Assert.False(Vind("pauzegui").activeSelf);
		Assert.DoesNotContain(Vliegtuigen(), a => a.activeSelf);

		Druk("shareknop");
		Assert.Contains("share image", gemeld);
		Druk("rateknop");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.galmeren.games.action.flightcontrol&hl=en", gemeld);
		Druk("gadoorknop");
		// Continue loads the game a second time, so the game's level name is reported twice in
		// all.
		Assert.Equal(2, gemeld.Count(g => g == "level carrier2"));
		Assert.False(Vind("gameovergui").activeSelf);
	}
}
