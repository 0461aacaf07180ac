/*
 * Animates a sprite from its starting position to the position of the point object. Over the same
 * trip it shrinks the sprite to 80 percent, lowers its alpha by 0.7 and blends its color toward
 * white. Start records the starting state and turns the distance into per-second rates. Update
 * applies those rates while animatie is true; on arrival it hides the object and restores the
 * starting state. StartAnimatie and StopAnimatie reset to the starting state and switch the
 * animation on or off.
 */
using UnityEngine;

[System.Serializable]
public class Pijlscript : MonoBehaviour {

	public GameObject point;
	public bool animatie = false;
	/// <summary>
	/// Speed in units per second; it also sets the trip time, afstand / snelheid, used by every
	/// rate.
	/// </summary>
	private float snelheid = 2;
	private Vector3 targetposition;
	private Vector3 beginposition;
	private float afstand;
	private Vector3 beginscale;
	private float scalesnelheid;
	private Color begincolor;
	private float alphasnelheid, roodsnelheid, groensnelheid, blauwsnelheid;
	tk2dSprite spritescript;

	// Use this for initialization
	public virtual void Start ()
	{
		spritescript = (tk2dSprite)GetComponent(typeof(tk2dSprite));
		beginposition = transform.position;
		// The target is read only once, so moving point afterwards does not change the path.
		targetposition = point.transform.position;
		afstand = Vector3.Distance(beginposition, targetposition);
		beginscale = spritescript.scale;
		begincolor = spritescript.color;
		// Each rate is the total change divided by the trip time. With afstand 4 and snelheid 2
		// the trip lasts 2 s: a scale.x of 1 shrinks at 0.1 per second to 0.8, alpha falls at 0.35
		// per second, and a red of 0.5 rises at 0.25 per second to 1.
		scalesnelheid = (spritescript.scale.x - spritescript.scale.x * 0.8f) / (afstand / snelheid);
		alphasnelheid = 0.7f / (afstand / snelheid);
		roodsnelheid = (1 - begincolor.r) / (afstand / snelheid);
		groensnelheid = (1 - begincolor.g) / (afstand / snelheid);
		blauwsnelheid = (1 - begincolor.b) / (afstand / snelheid);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (animatie == true)
		{
			transform.position = Vector3.MoveTowards(transform.position, targetposition, Time.deltaTime * snelheid);
			float hulpscale = spritescript.scale.x;
			hulpscale = hulpscale - Time.deltaTime * scalesnelheid;
			// Only scale.x drives the new scale, so x and y stay equal and z is set to 0.
			spritescript.scale = new Vector3(hulpscale, hulpscale, 0);
			float hulpalpha = spritescript.color.a - Time.deltaTime * alphasnelheid;
			spritescript.color = new Color(spritescript.color.r, spritescript.color.g, spritescript.color.b, hulpalpha);
			float hulpred = spritescript.color.r + Time.deltaTime * roodsnelheid;
			spritescript.color = new Color(hulpred, spritescript.color.g, spritescript.color.b, spritescript.color.a);
			float hulpgreen = spritescript.color.g + Time.deltaTime * groensnelheid;
			spritescript.color = new Color(spritescript.color.r, hulpgreen, spritescript.color.b, spritescript.color.a);
			float hulpblue = spritescript.color.b + Time.deltaTime * blauwsnelheid;
			spritescript.color = new Color(spritescript.color.r, spritescript.color.g, hulpblue, spritescript.color.a);
			// MoveTowards returns the target exactly once the remaining distance fits in one step,
			// so this exact comparison does end the animation.
			if (transform.position == targetposition)
			{
				animatie = false;
				// Deactivating the object stops further Update calls. The recorded start values
				// are restored so the next run begins from them.
				this.gameObject.SetActive(false);
				transform.position = beginposition;
				spritescript.scale = beginscale;
				spritescript.color = begincolor;
			}
		}

	}
	
	public virtual void StartAnimatie ()
	{
		// Does not activate the object. Arrival deactivates it, and Update only runs on an active
		// object, so it must be active again for this animation to play.
		transform.position = beginposition;
		spritescript.scale = beginscale;
		spritescript.color = begincolor;
		animatie = true;
	}

	public virtual void StopAnimatie()
	{
		// Clearing the flag stops Update from moving the sprite; the recorded starting state is
		// then restored.
		animatie = false;
		transform.position = beginposition;
		spritescript.scale = beginscale;
		spritescript.color = begincolor;
	}

}
