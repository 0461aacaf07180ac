// Jobs 1-5 of the menu (menu2).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SpelTest
{
	[Fact]
	public void OpeningShowsTheHighScoreAndTheSavedOptions()
	{
		// The saved values are written before Start, so the menu must read them from PlayerPrefs.
		PlayerPrefs.SetInt("highscore", 42);
		PlayerPrefsX.SetBool("obstakels", true);
		PlayerPrefsX.SetBool("sound", false);
		Host.Start();

		Assert.Equal("High Score\n42", Van<Text>("highscoretext").text);
		Assert.True(Van<Toggle>("toggleobstakels").isOn);
		Assert.False(Van<Toggle>("togglegrotevliegtuigen").isOn);
		Assert.False(Van<Toggle>("togglesound").isOn);
		// The options that were never saved show their defaults: animated water and shadows on,
		// large aircraft off.
		Assert.True(Van<Toggle>("toggleanimatedwater").isOn);
		Assert.True(Van<Toggle>("toggleschaduwen").isOn);
		Assert.True(Globals.obstakels);
		Assert.False(Globals.sound);
	}

	[Fact]
	public void PlayShowsTheLoadingBarAndLoadsTheGame()
	{
		// The loading bar is taken before the click, because loading the game clears the scene
		// list.
		GameObject balk = Vind("loadingbar");
		Doe("click Playbutton");
		Assert.True(balk.activeSelf);
		// The click's frame applies the level load at its end, so the game is running when Click
		// returns.
		Assert.Equal("carrier2", Player.level);
		Assert.NotNull(Camera.main.GetComponent(typeof(GameManager)));
	}

	[Fact]
	public void OptionsAndBackSwitchPanels()
	{
		Doe("click Optionsbutton");
		Assert.True(Vind("optionspanel").activeSelf);
		Assert.False(Vind("mainpanel").activeSelf);
		Doe("click Backbutton");
		Assert.False(Vind("optionspanel").activeSelf);
		Assert.True(Vind("mainpanel").activeSelf);
	}

	[Fact]
	public void RateAndMoreGamesOpenTheStore()
	{
		Doe("click RateButton", "click Moregamesbutton");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.galmeren.games.action.flightcontrol&hl=en", gemeld);
		Assert.Contains("open https://play.google.com/store/search?q=pub:Galmeren", gemeld);
		// A name that is no Menu method is reported, and the example goes on.
		Doe("click Ratebutton");
		Assert.Contains("unknown command: click Ratebutton", gemeld);
	}

	[Fact]
	public void EachToggleFlipsItsSettingAndTheMenuShowsItNextTime()
	{
		// The options panel is opened first, so each toggle is active in the hierarchy when it is
		// clicked.
		Doe("click Optionsbutton", "click Toggleobstakels", "click Togglegrotevliegtuigen", "click Togglesound",
			"click Toggleanimatedwater", "click Toggleschaduwen");
		// Each click flips its setting from its default.
		Assert.True(Globals.obstakels && Globals.grotevliegtuigen);
		Assert.False(Globals.sound || Globals.animatedwater || Globals.schaduwen);

		// The next start: the settings come back from what was saved, not from what is in memory.
		Globals.obstakels = Globals.grotevliegtuigen = false;
		Globals.animatedwater = Globals.schaduwen = Globals.sound = true;
		Host.Start();
		Assert.True(Van<Toggle>("toggleobstakels").isOn && Van<Toggle>("togglegrotevliegtuigen").isOn);
		Assert.False(Van<Toggle>("togglesound").isOn || Van<Toggle>("toggleanimatedwater").isOn || Van<Toggle>("toggleschaduwen").isOn);
		Assert.True(Globals.obstakels && Globals.grotevliegtuigen);
		Assert.False(Globals.sound || Globals.animatedwater || Globals.schaduwen);
	}
}
