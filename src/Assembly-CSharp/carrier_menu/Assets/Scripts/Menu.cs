/*
 * Runs the main menu. Start shows the saved high score. It also loads five saved on/off settings
 * into Globals and sets the matching UI toggles to those values. The button handlers swap the main
 * and options panels or load the game scene. Each toggle handler flips one Globals setting and
 * saves it under the same key Start read it from. The toggleniet flag keeps setup separate from
 * clicks: handlers only start flipping settings once Start has finished.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Menu : MonoBehaviour
{
	/// <summary>
	/// Stays true until the end of Start. While it is true, the toggle handlers save the current
	/// value without inverting it, so a handler call made while Start sets the toggles cannot flip
	/// a loaded setting.
	/// </summary>
	private bool toggleniet = true;
	private Ray ray;
	private RaycastHit hit;
	private bool rayHit;

	public GameObject mainpanel, optionspanel, loadingbar, highscoretext;
	//---Toggles
	public GameObject toggleobstakels, togglegrotevliegtuigen, togglesound, toggleanimatedwater, toggleschaduwen;

	// Use this for initialization
	public virtual void Start()
	{
		//------------HighScore Text--
		int m_Highscore = PlayerPrefs.GetInt ("highscore");
		( (Text)highscoretext.GetComponent(typeof(Text)) ).text = "High Score" + "\n" + m_Highscore;

		//------------Toggle initialisatie
		Globals.obstakels = PlayerPrefsX.GetBool("obstakels", Globals.obstakels);
		// Each setting is read with the current Globals value as its default, so a key that was
		// never saved keeps that value. The toggle is then set to match, so the options panel
		// opens showing the stored state.
		if (Globals.obstakels == false) ( (Toggle)toggleobstakels.GetComponent(typeof(Toggle)) ).isOn = false;
		else ( (Toggle)toggleobstakels.GetComponent(typeof(Toggle)) ).isOn = true;
		Globals.grotevliegtuigen = PlayerPrefsX.GetBool("grotevliegtuigen", Globals.grotevliegtuigen);
		if (Globals.grotevliegtuigen == false) ( (Toggle)togglegrotevliegtuigen.GetComponent(typeof(Toggle)) ).isOn = false;
		else ( (Toggle)togglegrotevliegtuigen.GetComponent(typeof(Toggle)) ).isOn = true;
		Globals.sound = PlayerPrefsX.GetBool("sound", Globals.sound);
		if (Globals.sound == false) ( (Toggle)togglesound.GetComponent(typeof(Toggle)) ).isOn = false;
		else ( (Toggle)togglesound.GetComponent(typeof(Toggle)) ).isOn = true;
		Globals.animatedwater = PlayerPrefsX.GetBool("animatedwater", Globals.animatedwater);
		if (Globals.animatedwater == false) ( (Toggle)toggleanimatedwater.GetComponent(typeof(Toggle)) ).isOn = false;
		else ( (Toggle)toggleanimatedwater.GetComponent(typeof(Toggle)) ).isOn = true;
		Globals.schaduwen = PlayerPrefsX.GetBool("schaduwen", Globals.schaduwen);
		if (Globals.schaduwen == false) ( (Toggle)toggleschaduwen.GetComponent(typeof(Toggle)) ).isOn = false;
		else ( (Toggle)toggleschaduwen.GetComponent(typeof(Toggle)) ).isOn = true;

		// Only from here on do the toggle handlers invert settings. Any handler call caused by the
		// isOn assignments above only saved the value unchanged.
		toggleniet = false;
	}

	// Update is called once per frame
	public virtual void Update() {}

	//================OPTIONS / PLAY
	public virtual void Playbutton()
	{
		// The loading bar is switched on before the scene named carrier2 is requested.
		loadingbar.active = true;
		Application.LoadLevel("carrier2");
	}

	public virtual void Optionsbutton()
	{
		// Optionsbutton and Backbutton set the two panels to opposite states, so exactly one of
		// them is active after either call.
		mainpanel.SetActive(false);
		optionspanel.SetActive(true);
	}
	public virtual void RateButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.galmeren.games.action.flightcontrol&hl=en");
	}
	public virtual void Moregamesbutton()
	{
		Application.OpenURL("https://play.google.com/store/search?q=pub:Galmeren");
	}
	public virtual void Backbutton()
	{
		mainpanel.SetActive(true);
		optionspanel.SetActive(false);
	}
	//========TOGGLES
	public virtual void Toggleobstakels()
	{
		// After Start, each click inverts the setting and then saves it. For example, clicking
		// while Globals.obstakels is true stores false under the key obstakels.
		if (!toggleniet) Globals.obstakels = !Globals.obstakels;
		PlayerPrefsX.SetBool("obstakels", Globals.obstakels);
	}
	public virtual void Togglegrotevliegtuigen()
	{
		if (!toggleniet) Globals.grotevliegtuigen = !Globals.grotevliegtuigen;
		PlayerPrefsX.SetBool("grotevliegtuigen", Globals.grotevliegtuigen);
	}
	public virtual void Togglesound()
	{
		// Same pattern as Toggleobstakels, under the key sound; the logged value is the one just
		// saved.
		if (!toggleniet) Globals.sound = !Globals.sound;
		PlayerPrefsX.SetBool("sound", Globals.sound);
		Debug.Log(Globals.sound);
	}
	public virtual void Toggleanimatedwater()
	{
		if (!toggleniet) Globals.animatedwater = !Globals.animatedwater;
		PlayerPrefsX.SetBool("animatedwater", Globals.animatedwater);
		Debug.Log(Globals.animatedwater);
	}
	public virtual void Toggleschaduwen()
	{
		if (!toggleniet) Globals.schaduwen = !Globals.schaduwen;
		PlayerPrefsX.SetBool("schaduwen", Globals.schaduwen);
		Debug.Log(Globals.schaduwen);
	}
}
