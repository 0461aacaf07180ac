/*
 * Ends the game on the first trigger contact with the obstacle or another plane: the shared
 * Globals.ontploft flag blocks later contacts, GameManager.GameOver gets the midpoint, and both
 * planes' colliders are switched off.
 */
using System;
using UnityEngine;

[Serializable]
public class BotsingScript : MonoBehaviour {

	// Het vliegtuig waar deze botsingscollider bij hoort
	public GameObject vliegtuig;

	// Twee vliegtuigen (of een vliegtuig en het obstakel) raken elkaar: game over
	public virtual void OnTriggerEnter(Collider other) {
		GameManager gamemanager = (GameManager)Camera.main.GetComponent(typeof(GameManager));
		BotsingScript andere = (BotsingScript)other.GetComponent(typeof(BotsingScript));
		bool obstakel = other.gameObject == gamemanager.obstakel;
		// Contact between colliders of one plane, or with a non-obstacle object lacking this
		// script, is ignored.
		if(Globals.ontploft == true || (!obstakel && (andere == null || andere.vliegtuig == vliegtuig)))
			return;

		Globals.ontploft = true;
		gamemanager.GameOver((transform.position + other.transform.position) * 0.5f);
		SchakelCollidersUit(vliegtuig);
		if(andere != null)
			SchakelCollidersUit(andere.vliegtuig);
	}

	public virtual void SchakelCollidersUit(GameObject o) {
		if(o.name == "Chinook(Clone)")
			o.SendMessage("DisableChinookColliders");
		else
			o.SendMessage("DisableVliegtuigColliders");
	}
}
