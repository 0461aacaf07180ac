/*
 * Drives one aircraft in a touch path-drawing game. It moves on its own and bounces off the screen
 * edges until the player draws a path from it, then it follows that path and may land. TouchBegan,
 * TouchMoved and TouchEnded collect raw world points in mousepoints. They smooth each consecutive
 * triple into quadratic Bezier samples in two fixed 300-slot arrays that back a thick and a thin
 * Vectrosity line. Update walks those samples through wayPointIndex, turning toward each next one.
 * When the path was snapped to a landing collider, Update runs the landing, notifies GameManager,
 * fades the sprite out and destroys the object. Start must run before the others, since it sets
 * the screen extents, pixel scale and lines they all use, and per-type behaviour is chosen by the
 * GameObject's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

[Serializable]
public class VliegTuigScript : MonoBehaviour {

	// Properties
	public Material lineMaterial1;
	public GameObject gevarenzone;
	public GameObject rotor;
	public GameObject rotor2;
	public GameObject schaduw;
	tk2dSprite spritescript;
	tk2dSprite rotorscript;
	/// <summary>
	/// witte_id is the sprite shown while the path ends on a landing target; kleur_id is the sprite
	/// id the object started with and is restored on every new touch.
	/// </summary>
	int witte_id;
	int kleur_id;
	
	/// <summary>
	/// World units per second; Start overwrites it for the listed prefab names, so the inspector
	/// value stays only for other names.
	/// </summary>
	public float snelheid = 1;
	/// <summary>
	/// Components of transform.up saved when a bounce starts, so motion along the edge continues
	/// while the aircraft turns.
	/// </summary>
	float snelheid_x;
	float snelheid_y;
	
	// Variables
	VectorLine dikkeLijn;
	VectorLine dunneLijn;
	/// <summary>
	/// Raw touch points in world space at z 90; mousepoints[0] is the aircraft's position when the
	/// touch began.
	/// </summary>
	List<Vector3> mousepoints = new List<Vector3>();
	List<Vector3> linepoints = new List<Vector3>();
	/// <summary>
	/// Holds the value of aantalWayPoints after each smoothed segment, so CheckLandingsColliders
	/// can roll the sample count back one segment at a time.
	/// </summary>
	ArrayList pointssegment = new ArrayList();
	/// <summary>
	/// Smoothed path samples shared by both lines and by Update; slot aantalWayPoints holds a
	/// provisional end point that the next sample overwrites.
	/// </summary>
	Vector3[] dikkelijnpoints = new Vector3[300];
	Vector3[] dunnelijnpoints = new Vector3[300];
	/// <summary>
	/// Start of the next mousepoints triple to smooth, kept at mousepoints.Count-3 after each
	/// accepted point.
	/// </summary>
	int index = 0;
	/// <summary>
	/// aantalWayPoints counts the samples in the arrays, and while following, the aircraft heads
	/// for sample wayPointIndex+1.
	/// </summary>
	int aantalWayPoints = 0;
	int wayPointIndex = 0;
	float t = 0;
	Vector3 eindpunt;
	Vector3 eindpunt2;
	Vector3 oldmousepos;
	Vector3 eerstetouchpoint;
	static bool alarm_aan;
	static bool ontploft;
	/// <summary>
	/// True between TouchBegan and TouchEnded; it stops free movement and delays destruction after
	/// landing.
	/// </summary>
	bool muisingedrukt;
	bool followpath = false;
	bool lijnGetekend = false;
	bool vectorenBerekend = false;
	/// <summary>
	/// Set once the path reaches a landing collider; further touch movement is then ignored and
	/// Update may start the landing.
	/// </summary>
	bool landingslijn = false;
	/// <summary>
	/// Set once the touch first leaves the radius straal around the aircraft during this stroke.
	/// </summary>
	bool buitenstraal = false;
	/// <summary>
	/// Each edge flag is set when that margin is crossed and cleared when the bounce turn ends (or,
	/// for the Chinook, when it is back inside), so one crossing is handled once.
	/// </summary>
	bool vliegtuigvoorbijlinkergrens = false;
	bool vliegtuigvoorbijrechtergrens = false;
	bool vliegtuigvoorbijondergrens = false;
	bool vliegtuigvoorbijbovengrens = false;
	bool rotatieBerekend = false;
	/// <summary>
	/// Degrees per second for the turn toward the current path segment, computed once per segment.
	/// </summary>
	float rotatieSnelheid = 0;
	Quaternion targetRotation;
	Vector3 targetDirection;
	float hoek = 0;
	Quaternion rotatie;
	
	// Editor variables
	float width;
	/// <summary>
	/// Half extents of the view, from the origin to the top right screen corner; bounds checks use
	/// -width..width and -height..height.
	/// </summary>
	float height;
	/// <summary>
	/// Half the sprite's world height, used as the edge margin and as the radius the drawn path
	/// must leave.
	/// </summary>
	float straal;
	float aantalpixels_per_wereldpunt;
	Vector3 oldposp;
	Vector3 newposp;
	float incr;

	// Geluidjens
	public AudioClip clickgeluid;
	public AudioClip selectgeluid;
	public AudioClip landinggeluid;
	
	float volume = 1;
	
	public bool geland = false;
	bool landing = false;
	bool chinookAchteruit = false;
	/// <summary>
	/// True until the Chinook is fully inside the edge margins; until then it is forced to fly
	/// forward.
	/// </summary>
	bool spawn = true;

	// Methods
	public virtual void Start () {
		// The sprite, screen extents and lines set up here are used by every other method, so they
		// must exist before any touch handler runs.
		if(Globals.schaduwen == true)
			schaduw.SetActive(true);

		// Speed, white sprite and line colour depend on the instantiated prefab name; names not
		// listed keep the defaults.
		if(gameObject.name == "Vliegtuig1(Clone)")
			snelheid = 0.6f;
		else if(gameObject.name == "Vliegtuig2(Clone)")
			snelheid = 0.48f;
		else if(gameObject.name == "Helicopter(Clone)")
			snelheid = 0.36f;
		else if(gameObject.name == "Chinook(Clone)")
			snelheid = 0.36f;
		else if(gameObject.name == "Vliegtuig3(Clone)")
			snelheid = 0.8f;
		
		spritescript = (tk2dSprite)GetComponent(typeof(tk2dSprite));
		kleur_id = spritescript.spriteId;
		
		if(gameObject.name == "Vliegtuig1(Clone)")
			witte_id = spritescript.GetSpriteIdByName("wit1");
		else if(gameObject.name == "Vliegtuig2(Clone)")
			witte_id = spritescript.GetSpriteIdByName("wit2");
		else if(gameObject.name == "Helicopter(Clone)")
			witte_id = spritescript.GetSpriteIdByName("witheli");
		else if(gameObject.name == "Chinook(Clone)")
			witte_id = spritescript.GetSpriteIdByName("witheli");
		else if(gameObject.name == "Vliegtuig3(Clone)")
			witte_id = spritescript.GetSpriteIdByName("wit3");		
		else if(gameObject.name == "Vliegtuig1")
			witte_id = spritescript.GetSpriteIdByName("f14 256x256");
		
		// ScreenToWorldPoint of the top right corner gives the positive half extents, e.g. a right
		// edge at x 8 gives width 8, with the view treated as symmetric about the origin.
		width = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).x;
		height = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).y;
		// Pixels per world unit across the full width 2*width; e.g. 960 pixels over 16 units gives
		// 60, which SmoothMousePoints uses to space samples in pixels.
		aantalpixels_per_wereldpunt = Screen.width / (width * 2);
		straal = renderer.bounds.size.y/2;
		oldposp = Camera.main.WorldToScreenPoint(transform.position);
		
		// Screen.width is an int, so these divide as integers before rounding; e.g. 1000/480 gives
		// 2 and 1000/40 gives 25.
		int kleinereLijnDikte = (int)Mathf.Round(Screen.width/480);
		int grootsteLijnDikte = (int)Mathf.Round(Screen.width/40);
		
		// Both lines draw straight from the point arrays, so writes to them show on the next
		// Draw3D.
		dikkeLijn = new VectorLine("DikkeLijn", dikkelijnpoints, lineMaterial1, grootsteLijnDikte, LineType.Continuous);
		dunneLijn = new VectorLine("DunneLijn", dunnelijnpoints, null, kleinereLijnDikte, LineType.Continuous);

		
		if(gameObject.name == "Vliegtuig1(Clone)")
			dikkeLijn.SetColor(new Color(1.0f, 0.71f, 0.0f, 1.0f));
		else if(gameObject.name == "Vliegtuig2(Clone)")
			dikkeLijn.SetColor(new Color(0.55f, 1.0f, 0.0f, 1.0f));
		else if(gameObject.name == "Helicopter(Clone)")
			dikkeLijn.SetColor(new Color(0.0f, 1.0f, 1.0f, 1.0f));
		else if(gameObject.name == "Chinook(Clone)")
			dikkeLijn.SetColor(new Color(1.0f, 0.94f, 0.34f, 1.0f));
		else if(gameObject.name == "Vliegtuig3(Clone)")
			dikkeLijn.SetColor(new Color(1.0f, 0.71f, 0.0f, 1.0f));

		// Replaces the width passed to the constructor, e.g. 960/120 gives 8.
		dikkeLijn.lineWidth = Mathf.Round(Screen.width/120);
		dunneLijn.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
		dikkeLijn.active = false;
		dunneLijn.active = false;
	}
	
	/// <summary>
	/// Free movement runs only while no path is followed and no touch is held.
	/// </summary>
	public virtual void Update () {
		if(!followpath && !muisingedrukt) {
			if(gameObject.name == "Chinook(Clone)")
				BeweegChinook();
			else
				BeweegVliegtuigMetConstanteSnelheid();
		}

		/* Begin fading out touchLine */
		if(lijnGetekend == true) {
			// After release, the thick drawing line fades out at 1 alpha per second and is then
			// hidden, while the thin path line fades in to about 0.5.
			Color dikkelijncolor = dikkeLijn.color;
			if(dikkelijncolor.a > 0) {
				dikkelijncolor.a = dikkelijncolor.a - Time.deltaTime*1;
			}else {
				dikkeLijn.active = false;
			}
			dikkeLijn.SetColor(dikkelijncolor);
			
			Color dunnelijncolor = dunneLijn.color;
			if(dunnelijncolor.a < 0.5) {
				dunnelijncolor.a = dunnelijncolor.a + Time.deltaTime*1;
			}
			dunneLijn.SetColor(dunnelijncolor);
		}
		
		Vector3 wayPoint;
		Vector3 p1 = new Vector3();
		Vector3 p2 = new Vector3();
		float angle;
		Vector3 forward;
		float upangle;
		/* Connectie tussen het vliegtuig en het te volgen pad */
		if(mousepoints.Count >= 3 && wayPointIndex < aantalWayPoints) {
			// Following starts as soon as three raw points exist, even with the finger still down;
			// wayPointIndex < aantalWayPoints means at most the provisional end slot is read.
			followpath = true;
			p1 = dikkelijnpoints[wayPointIndex];
			p2 = dikkelijnpoints[wayPointIndex+1];
			targetDirection = p2 - p1;
		
			wayPoint = new Vector3();
			
			wayPoint = dikkelijnpoints[wayPointIndex+1];
			wayPoint.z = transform.position.z;
			
			if(rotatieBerekend == false) {
				// Vector3.Angle is 0..180, so downward segments become 360-angle to give a full
				// heading from +x. Subtracting 90 turns that into a z rotation because the sprite
				// faces along transform.up; e.g. a segment along +y gives 90 and rotation 0.
				angle = Vector3.Angle(new Vector3(1, 0, 0), targetDirection);
				if(p2.y < p1.y)
					angle = 360 - angle;
				targetRotation = Quaternion.Euler(0, 0, angle-90);
				forward = transform.up;
				upangle = Vector3.Angle(forward, targetDirection);
				// A Chinook that would turn more than 90 degrees turns its back to the target
				// instead, so its turn stays at or under 90 degrees.
				if(gameObject.name == "Chinook(Clone)") {
					if(upangle > 90) {
						chinookAchteruit = true;
						targetRotation = Quaternion.Euler(0, 0, angle+90);
						upangle = 180-upangle;
					}else{
						chinookAchteruit = false;
					}
				}
				
				// The turn rate scales with the angle, so each turn takes about a quarter second,
				// e.g. 60 degrees at 240 degrees per second.
				rotatieSnelheid = upangle * 4;
				rotatieBerekend = true;
			}

			// Verplaats nieuwe object
			transform.position = Vector3.MoveTowards(transform.position, wayPoint, Time.deltaTime * snelheid);
			if(rotatieSnelheid > 0)
				transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, Time.deltaTime * rotatieSnelheid);
		
			// Reaching a sample advances to the next one and trims both lines so the part already
			// flown is no longer drawn; clearing rotatieBerekend aims the turn at the new segment.
			if(transform.position == wayPoint) {
				wayPointIndex++;
				dikkeLijn.drawStart = wayPointIndex;
				dunneLijn.drawStart = wayPointIndex;
				dikkeLijn.minDrawIndex = wayPointIndex;
				dunneLijn.minDrawIndex = wayPointIndex;
				dikkeLijn.SetTextureScale(1.0f);
				dunneLijn.SetTextureScale(1.0f);
				dikkeLijn.Draw3D();
				dunneLijn.Draw3D();
				rotatieBerekend = false;
	
			}
			
			// Past the last sample the path is dropped, and the next frame resumes free movement
			// along the current heading.
			if(wayPointIndex >= aantalWayPoints) {
				aantalWayPoints = 0;
				wayPointIndex = 0;
				dunneLijn.active = false;
				followpath = false;
			}
		
			if(gameObject.name == "Vliegtuig1(Clone)" ||
				 gameObject.name == "Vliegtuig2(Clone)" ||
				 gameObject.name == "Vliegtuig3(Clone)") {
				// Fires within the last two samples of a landing path, and also right after the
				// reset above, where both counters are 0; the landing flag limits it to once.
				if(landing == false && landingslijn == true && wayPointIndex >= aantalWayPoints-2) {
					dunneLijn.active = false;
					dikkeLijn.active = false;
					if(Globals.sound == true)
						audio.PlayOneShot(landinggeluid);
					Debug.Log(111);
					landing = true;
					geland = true;
					// Landing moves the object to z 50, shrinks it, hides the shadow and danger
					// zone, and zeroes the collider radii so it no longer registers collisions
					// while fading.
					int scale_z = 50;
					Vector3 newpos = transform.position;
					newpos.z = scale_z;
					transform.position = newpos;
					transform.localScale = new Vector3(0.7f, 0.7f, 1);
					schaduw.active = false;
					((GameManager)Camera.main.GetComponent(typeof(GameManager))).Geland();
					transform.FindChild("Gevarenzone").active = false;
					((SphereCollider)transform.FindChild("Collider").GetComponent(typeof(SphereCollider))).radius = 0;
					((SphereCollider)GetComponent(typeof(SphereCollider))).radius = 0;
				}
			}

			// The Chinook lands by distance instead: its position, with z set to the path depth
			// 90, must come within 1.8 units of eindpunt2.
			Vector3 test = transform.position;
			test.z = 90;
			if(landing == false && gameObject.name == "Chinook(Clone)" && Vector3.Distance(test, eindpunt2) < 1.8f) {
				dunneLijn.active = false;
				dikkeLijn.active = false;
				if(Globals.sound == true)
					audio.PlayOneShot(landinggeluid);
				Debug.Log(111);
				landing = true;
				geland = true;
				int scale_z = 50;
				Vector3 newpos = transform.position;
				newpos.z = scale_z;
				transform.position = newpos;
				transform.localScale = new Vector3(0.7f, 0.7f, 1);
				schaduw.active = false;
				((GameManager)Camera.main.GetComponent(typeof(GameManager))).Geland();
				transform.FindChild("Gevarenzone").active = false;
				transform.FindChild("Gevarenzone2").active = false;
				((SphereCollider)transform.FindChild("Collider/rotor").GetComponent(typeof(SphereCollider))).radius = 0;
				((SphereCollider)transform.FindChild("Collider/rotor2").GetComponent(typeof(SphereCollider))).radius = 0;
				((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(0, 0, 0);
			}
		}
		
		/* FadeOut en verwijder alles */
		if(landing == true) {
			// Fades the sprite, and for the Chinook both rotors, at 0.25 alpha per second, about 4
			// seconds from full.
			float srSpeed = 0.25f;
			
			if(spritescript.color.a > 0) {
				spritescript.color = new Color(spritescript.color.r, spritescript.color.g, spritescript.color.b,  spritescript.color.a-Time.deltaTime * srSpeed);
			}
			
			if(gameObject.name == "Chinook(Clone)") {
				((tk2dSprite)rotor.GetComponent(typeof(tk2dSprite))).color = new Color(((tk2dSprite)rotor.GetComponent(typeof(tk2dSprite))).color.r, ((tk2dSprite)rotor.GetComponent(typeof(tk2dSprite))).color.g, ((tk2dSprite)rotor.GetComponent(typeof(tk2dSprite))).color.b, ((tk2dSprite)rotor.GetComponent(typeof(tk2dSprite))).color.a-Time.deltaTime * srSpeed);
			}
			
			if(gameObject.name == "Chinook(Clone)") {
				((tk2dSprite)rotor2.GetComponent(typeof(tk2dSprite))).color = new Color(((tk2dSprite)rotor2.GetComponent(typeof(tk2dSprite))).color.r, ((tk2dSprite)rotor2.GetComponent(typeof(tk2dSprite))).color.g, ((tk2dSprite)rotor2.GetComponent(typeof(tk2dSprite))).color.b, ((tk2dSprite)rotor2.GetComponent(typeof(tk2dSprite))).color.a-Time.deltaTime * srSpeed);
			}
			
			// Destruction waits until alpha drops below 0 and no touch is held, then frees both
			// lines before the object.
			if(spritescript.color.a < 0 && !muisingedrukt) {
				VectorLine.Destroy(ref dikkeLijn);
				VectorLine.Destroy(ref dunneLijn);
				Destroy(gameObject);
			}
		}
		
		// The shadow follows at an offset of -1, -2 until landing.
		if(!landing && Globals.schaduwen == true) {
			Vector3 schaduwpos = schaduw.transform.position;
			schaduwpos.x = transform.position.x-1;
			schaduwpos.y = transform.position.y-2;
			schaduw.transform.position = schaduwpos;
		}
	}
	
	/// <summary>
	/// Turns off the root collider and the child Collider; the Chinook variant below uses its two
	/// rotor children instead.
	/// </summary>
	public virtual void DisableVliegtuigColliders() {
		collider.enabled = false;
		transform.FindChild("Collider").collider.enabled = false;
	}
	
	public virtual void DisableChinookColliders() {
		collider.enabled = false;
		transform.FindChild("Collider/rotor").collider.enabled = false;
		transform.FindChild("Collider/rotor2").collider.enabled = false;
	}
	
	/// <summary>
	/// Toggles both path lines together with the object.
	/// </summary>
	public virtual void HideVliegtuig() {
		dikkeLijn.active = false;
		dunneLijn.active = false;
		gameObject.active = false;
	}
	
	public virtual void ShowVliegtuig() {
		dikkeLijn.active = true;
		dunneLijn.active = true;
		gameObject.active = true;
	}

	/// <summary>
	/// Straight blend: t 0 gives p0 and t 1 gives p1.
	/// </summary>
	public virtual Vector3 LinearInterpolate(Vector3 p0, Vector3 p1, float t)
	{
	    return (1 - t) * p0 + t * p1;
	}
	 
	/// <summary>
	/// Quadratic Bezier from Start to End, pulled toward Control, as sampled by SmoothMousePoints;
	/// e.g. t 0.5 gives 0.25*Start + 0.5*Control + 0.25*End.
	/// </summary>
	public virtual Vector3 Bezier2(Vector3 Start, Vector3 Control, Vector3 End, float t)
	{
	    return (1 - t) * (1 - t) * Start + 2 * t * (1 - t) * Control + t * t * End;
	}
	 
	/// <summary>
	/// Cubic Bezier in power form with control points st and et; t 0 gives s and t 1 gives e.
	/// </summary>
	public virtual Vector3 Bezier3(Vector3 s, Vector3 st, Vector3 et, Vector3 e, float t)
	{
	    return (-s + 3 * (st - et) + e) * t * t * t
	        + (3 * (s + et) - 6 * st) * t * t
	        + 3 * (st - s) * t
	        + s;
	}
	
	/// <summary>
	/// Cubic through four samples that runs from y1 at mu 0 to y2 at mu 1. At mu 1 the terms sum to
	/// a0 + (y0-y1-a0) + (y2-y0) + y1 = y2.
	/// </summary>
	public virtual Vector3 CubicInterpolate(Vector3 y0, Vector3 y1, Vector3 y2, Vector3 y3, float mu)
	{
		Vector3 a0 = new Vector3();
		Vector3 a1 = new Vector3();
		Vector3 a2 = new Vector3();
		Vector3 a3 = new Vector3();
		float mu2;
		mu2 = mu * mu;
		
		a0 = y3 - y2 - y0 + y1;
		a1 = y0 - y1 - a0;
		a2 = y2 - y0;
		a3 = y1;
		return a0 * mu * mu2 + a1 * mu2 + a2 * mu + a3;
	}

	// http://stackoverflow.com/questions/1630037/is-there-a-name-for-this-catmullrom-variant
	public virtual Vector3 HermiteInterpolate(Vector3 m0, Vector3 p0, Vector3 p1, Vector3 m1, float t) {
		// m0 and m1 become the tangents p0-m0 and m1-p1; the Hermite basis then gives p0 at t 0
		// and p1 at t 1.
		m0 = p0 - m0;
		m1 -= p1;
		return (2*t*t*t - 3*t*t + 1) * p0 + (t*t*t - 2*t*t + t) * m0 + (-2*t*t*t + 3*t*t) * p1 + (t*t*t - t*t) * m1;
	}
	
	/// Eerste afgeleide, zie pagina 40 in Curves and Surfaces for CAGD van Farin
	/// http://www.codeproject.com/KB/game/Spline.aspx
	public virtual Vector3 BezierQuadRaaklijn(Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		// Derivative of the quadratic Bezier, the tangent at t; at t 0 it is 2*(p2-p1).
		return (2 * (1 - t) * (p2-p1) + 2 * t * (p3-p2));
	}
	
	// Beweeg het vliegtuig met een constante snelheid x en kaats het weg als het het scherm raakt
	public virtual void BeweegVliegtuigMetConstanteSnelheid() {
		// Beweeg de vliegtuigen
		if(!vliegtuigvoorbijlinkergrens && !vliegtuigvoorbijrechtergrens && !vliegtuigvoorbijbovengrens && !vliegtuigvoorbijondergrens)
			transform.Translate(0, Time.deltaTime * snelheid, 0);
		
		// When it passes an edge margin while heading outward, the aircraft turns to the mirrored
		// heading at 100 degrees per second. During the turn it keeps only its velocity along that
		// edge, and the flag clears within 0.2 degrees of the target.
		float angle = 0;
		// Linkergrens
		if(transform.position.x < -width+straal && vliegtuigvoorbijlinkergrens == false) {
			// Mirror in x, with the angle measured from -x: heading 30 degrees above -x gives z
			// -60, which is 30 degrees above +x; downward headings use 360-angle-90.
			if(transform.up.x < 0) {
				vliegtuigvoorbijlinkergrens = true;
				snelheid_y = transform.up.y;
				angle = Vector3.Angle(new Vector3(-1, 0, 0), transform.up);
				if(transform.up.y > 0)
					rotatie = Quaternion.Euler(0, 0, angle-90);
		  	else
					rotatie = Quaternion.Euler(0, 0, 360-angle-90);
			}
		}
		
		if(vliegtuigvoorbijlinkergrens == true) {
			transform.rotation = Quaternion.RotateTowards(transform.rotation, rotatie, Time.deltaTime * 100);
			if(!vliegtuigvoorbijbovengrens && !vliegtuigvoorbijondergrens) {
				float y_pos = transform.position.y+Time.deltaTime*snelheid*snelheid_y;
				Vector3 newpos = transform.position;
				newpos.y = y_pos;
				transform.position = newpos;
			}
			if(Quaternion.Angle(transform.rotation, rotatie) < 0.2f)
				vliegtuigvoorbijlinkergrens = false;
		}
		
		
		// Rechtergrens
		if(transform.position.x > width-straal && vliegtuigvoorbijrechtergrens == false) {
			// Same -x reference: a heading h degrees above +x gives angle 180-h and z 90-h, which
			// is heading 180-h.
			if(transform.up.x > 0) {
				vliegtuigvoorbijrechtergrens = true;
				snelheid_y = transform.up.y;
				angle = Vector3.Angle(new Vector3(-1, 0, 0), transform.up);
				if(transform.up.y > 0)
					rotatie = Quaternion.Euler(0, 0, angle-90);
		  	else
					rotatie = Quaternion.Euler(0, 0, 360-angle-90);
			}
		}
		
		if(vliegtuigvoorbijrechtergrens == true) {
			transform.rotation = Quaternion.RotateTowards(transform.rotation, rotatie, Time.deltaTime * 100);

			if(!vliegtuigvoorbijbovengrens && !vliegtuigvoorbijondergrens) {
				float y_pos = transform.position.y + Time.deltaTime*snelheid*snelheid_y;
				Vector3 newpos = transform.position;
				newpos.y = y_pos;
				transform.position = newpos;
			}
			if(Quaternion.Angle(transform.rotation, rotatie) < 0.2f)
				vliegtuigvoorbijrechtergrens = false;
		}


		// Bovengrens
		if(transform.position.y > height-straal && vliegtuigvoorbijbovengrens == false) {
			// Mirror in y: angle from +y plus 180 flips the vertical component and keeps the
			// horizontal one; e.g. 30 degrees right of +y gives z 210, heading 30 degrees right of
			// -y.
			if(transform.up.y > 0) {
				vliegtuigvoorbijbovengrens = true;
				snelheid_x = transform.up.x;
				angle = Vector3.Angle(new Vector3(0, 1, 0), transform.up);
				if(transform.up.x > 0)
		  		rotatie = Quaternion.Euler(0, 0, angle+180);
				else
					rotatie = Quaternion.Euler(0, 0, 360-angle+180);
			}
		}
		
		if(vliegtuigvoorbijbovengrens == true) {
			transform.rotation = Quaternion.RotateTowards(transform.rotation, rotatie, Time.deltaTime * 100);
			
			if(!vliegtuigvoorbijlinkergrens && !vliegtuigvoorbijrechtergrens) {
				float x_pos = transform.position.x+Time.deltaTime*snelheid*snelheid_x;
				Vector3 newpos = transform.position;
				newpos.x = x_pos;
				transform.position = newpos;
			}
			if(Quaternion.Angle(transform.rotation, rotatie) < 0.2f)
				vliegtuigvoorbijbovengrens = false;
		}
		
		
		// Ondergrens
		if(transform.position.y < -height+straal && vliegtuigvoorbijondergrens == false) {
			// Same mirror at the bottom edge, where the angle from +y exceeds 90 because the
			// heading points down.
			if(transform.up.y < 0) {
				vliegtuigvoorbijondergrens = true;
				snelheid_x = transform.up.x;
				angle = Vector3.Angle(new Vector3(0, 1, 0), transform.up);
				if(transform.up.x > 0)
		  		rotatie = Quaternion.Euler(0, 0, angle+180);
				else
					rotatie = Quaternion.Euler(0, 0, 360-angle+180);
			}
		}
		
		if(vliegtuigvoorbijondergrens == true) {
			transform.rotation = Quaternion.RotateTowards(transform.rotation, rotatie, Time.deltaTime * 100);
			
			if(!vliegtuigvoorbijlinkergrens && !vliegtuigvoorbijrechtergrens) {
				float x_pos = transform.position.x+Time.deltaTime*snelheid*snelheid_x;
				Vector3 newpos = transform.position;
				newpos.x = x_pos;
				transform.position = newpos;
			}
			if(Quaternion.Angle(transform.rotation, rotatie) < 0.2f)
			  vliegtuigvoorbijondergrens = false;
		}
	}
	
	/// <summary>
	/// The Chinook moves forward or backward along its up axis and reverses on passing an edge
	/// margin instead of turning; each flag clears once it is back inside, so one crossing reverses
	/// it once.
	/// </summary>
	public virtual void BeweegChinook() {
		// spawn is never set back to true.
		if(transform.position.x > -width+straal && transform.position.x < width-straal && transform.position.y > -height+straal && transform.position.y < height-straal)
				spawn = false;
		
		// Bewegen
		if(spawn == true)
			chinookAchteruit = false;
		
		
		if(chinookAchteruit == false)
			transform.Translate(0, Time.deltaTime * snelheid, 0);
		else
			transform.Translate(0, Time.deltaTime * -snelheid, 0);
		
		
		// Linkergrens
		if(transform.position.x < -width+straal && vliegtuigvoorbijlinkergrens == false) {
			vliegtuigvoorbijlinkergrens = true;
			if(chinookAchteruit)
				chinookAchteruit = false;
			else
				chinookAchteruit = true;
		}
		
		if(vliegtuigvoorbijlinkergrens == true) {
			if(transform.position.x > -width+straal)
				vliegtuigvoorbijlinkergrens = false;
		}
		
		
		// Rechtergrens
		if(transform.position.x > width-straal && vliegtuigvoorbijrechtergrens == false) {
			vliegtuigvoorbijrechtergrens = true;
			if(chinookAchteruit)
				chinookAchteruit = false;
			else
				chinookAchteruit = true;
		}
		
		if(vliegtuigvoorbijrechtergrens == true) {
			if(transform.position.x < width-straal)
				vliegtuigvoorbijrechtergrens = false;
		}


		// Bovengrens
		if(transform.position.y > height-straal && vliegtuigvoorbijbovengrens == false) {
			vliegtuigvoorbijbovengrens = true;
			if(chinookAchteruit)
				chinookAchteruit = false;
			else
				chinookAchteruit = true;
		}
		
		if(vliegtuigvoorbijbovengrens == true) {
			if(transform.position.y < height-straal)
				vliegtuigvoorbijbovengrens = false;
		}
		
		
		// Ondergrens
		if(transform.position.y < -height+straal && vliegtuigvoorbijondergrens == false) {
			vliegtuigvoorbijondergrens = true;
			if(chinookAchteruit)
				chinookAchteruit = false;
			else
				chinookAchteruit = true;
		}
		
		if(vliegtuigvoorbijondergrens == true) {
			if(transform.position.y > -height+straal)
				vliegtuigvoorbijondergrens = false;
		}
	}

	/// <summary>
	/// Starts a new stroke from the aircraft's current position and clears all bounce flags.
	/// </summary>
	public virtual void TouchBegan(Vector3 touchpos) {
		if(Globals.sound == true)
			audio.PlayOneShot(clickgeluid, volume);
		
		/* Reset */
		t = 0;
		// Restores the normal sprite in case the previous path ended on a landing target.
		spritescript.spriteId = kleur_id;
		muisingedrukt = true;
		followpath = false;
		lijnGetekend = false;
		landingslijn = false;
		rotatieBerekend = false;
		vliegtuigvoorbijlinkergrens = false;
		vliegtuigvoorbijrechtergrens = false;
		vliegtuigvoorbijondergrens = false;
		vliegtuigvoorbijbovengrens = false;
		buitenstraal = false;
		dikkeLijn.active = true;
		dunneLijn.active = false;
		
		Color dikkelijncolor = dikkeLijn.color;
		dikkelijncolor.a = 1;
		dikkeLijn.SetColor(dikkelijncolor);
		Color dunnelijncolor = dunneLijn.color;
		dunnelijncolor.a = 0;
		dunneLijn.SetColor(dunnelijncolor);
		
		// A draw range of 0..0 shows nothing until the first segment is smoothed.
		dikkeLijn.drawStart = 0;
		dikkeLijn.minDrawIndex = 0;
		dikkeLijn.drawEnd = 0;
		dikkeLijn.maxDrawIndex = 1;
		dikkeLijn.SetTextureScale(1.0f);
		dikkeLijn.Draw3D();
		
		// Path points use z 90, and Update swaps in the aircraft's own z when moving.
		oldmousepos = transform.position;
		oldmousepos.z = 90;
		index = 0;
		mousepoints.Clear();
		mousepoints.Add(oldmousepos);
		// Sample 0 is the aircraft, and aantalWayPoints 1 puts the first smoothed sample in slot
		// 1.
		dikkelijnpoints[0] = oldmousepos;
		
		/* Linepoints */
		eerstetouchpoint = Camera.main.ScreenToWorldPoint(touchpos);
		eerstetouchpoint.z = 90;
		wayPointIndex = 0;
		aantalWayPoints = 1;
		
		pointssegment.Clear();
	}
	
	public virtual void TouchMoved(Vector3 touchpos) {
		Vector3 newmousepos = Camera.main.ScreenToWorldPoint(touchpos);
		newmousepos.z = 90;
		// Only changed positions are taken, and none once the path has reached a landing target.
		if(newmousepos != oldmousepos && linepoints.Count < 300 && landingslijn == false) {
			Vector3 localPos = transform.position;
			localPos.z = 90;
			mousepoints.Add(newmousepos);
			
			// The landing check sees the raw segment before trimming, so a hit can cut the stroke
			// and append the end points.
			CheckLandingsColliders(oldmousepos, newmousepos);
			
			/* UITBREIDING */
			if(landingslijn == false && buitenstraal == false) {
				// Points within straal are dropped. The first point outside sets mousepoints[1] to
				// the spot on the radius toward it, e.g. aircraft at 0,0, straal 1 and finger at
				// 3,4 give 0.6,0.8, so the path starts at the sprite's edge.
				if(Vector3.Distance(localPos, newmousepos) <= straal)
					mousepoints.RemoveAt(mousepoints.Count-1);
				if(Vector3.Distance(localPos, newmousepos) > straal) {
					Vector3 mouseposvergelijk = mousepoints[0];
					float x_diff = newmousepos.x - mouseposvergelijk.x;
					float y_diff = newmousepos.y - mouseposvergelijk.y;
					float div = straal / Vector2.Distance((Vector2)mouseposvergelijk, (Vector2)newmousepos);
					x_diff = x_diff * div;
					y_diff = y_diff * div;
					Vector3 someval = new Vector3();
					someval.x = mouseposvergelijk.x + x_diff;
					someval.y = mouseposvergelijk.y + y_diff;
					someval.z = 90;
					mousepoints[1] = someval;
					mousepoints.Add(newmousepos);
					buitenstraal = true;
				}
			}
	
			// Each accepted point completes one triple, whose middle point controls the next
			// smoothed segment; the draw range then grows to the new sample count.
			if(index == mousepoints.Count-3 && landingslijn == false) {
				Vector3 p0 = mousepoints[index+0];
				Vector3 p1 = mousepoints[index+1];
				Vector3 p2 = mousepoints[index+2];
				
				dikkeLijn.minDrawIndex = aantalWayPoints-1;
				dikkeLijn.drawStart = 0;
				if(landingslijn == false)
					SmoothMousePoints(p0,p1,p2);
				index++;
			
				dikkeLijn.drawEnd = aantalWayPoints;
				dikkeLijn.maxDrawIndex = aantalWayPoints;
			
				dikkeLijn.SetTextureScale(1.0f);
				if(landingslijn == false)
					dikkeLijn.Draw3D();
			}
			oldmousepos = newmousepos;
		}
	}

	public virtual void TouchEnded(Vector3 touchpos) {
		muisingedrukt = false;
		lijnGetekend = true;
		
		// If the finger never left the radius, the path runs toward the release point. Its
		// midpoint is the control, so samples cover a quarter to three quarters of the way with
		// the release point in the end slot, and the three raw points start following.
		if(mousepoints.Count == 1) {
			Vector3 newmousepos = Camera.main.ScreenToWorldPoint(touchpos);
			newmousepos.z = 90;
			Vector3 p0 = mousepoints[0];
			Vector3 p1 = (p0 + newmousepos) * 0.5f;
			Vector3 p2 = newmousepos;
			
			mousepoints.Add(p1);
			SmoothMousePoints(p0,p1,p2);		
			mousepoints.Add(newmousepos);
			
			dikkeLijn.minDrawIndex = 0;
			dikkeLijn.drawStart = 0;
			dikkeLijn.drawEnd = aantalWayPoints;
			dikkeLijn.maxDrawIndex = aantalWayPoints;
			dikkeLijn.SetTextureScale(1.0f);
			if(landingslijn == false)
				dikkeLijn.Draw3D();
		}
		
		// The thin line starts at 1, skipping sample 0 at the aircraft.
		dunneLijn.minDrawIndex = 1;
		dunneLijn.drawStart = 1;
		dunneLijn.drawEnd = aantalWayPoints;
		dunneLijn.maxDrawIndex = aantalWayPoints;
		dunneLijn.active = true;
		dunneLijn.SetTextureScale(1.0f);
		dunneLijn.Draw3D();
	}
	
	/// <summary>
	/// Tests one raw segment against this type's landing layer: 9 for Vliegtuig1 and 3, 10 for
	/// Vliegtuig2, and 11 for both helicopters.
	/// </summary>
	public virtual void CheckLandingsColliders(Vector3 p1, Vector3 p2)
	{
		RaycastHit hit = new RaycastHit();
		int layerMask;
		float angle;
		Vector3 p11;
		Vector3 someval;
		Vector3 p0;
		Vector3 p3;
			
		Vector3 richting = p1-p2;
		bool somebool = false;
		
		if(gameObject.name == "Vliegtuig1(Clone)" || gameObject.name == "Vliegtuig3(Clone)") {
			layerMask = 1 << 9;
			// Casting both ways lets a hit count from whichever end of the segment lies outside
			// the collider.
			if(Physics.Linecast (p1, p2, out hit, layerMask) || Physics.Linecast (p2, p1, out hit, layerMask))
				somebool = true;
		}
		if(gameObject.name == "Vliegtuig2(Clone)") {
			layerMask = 1 << 10;
			if(Physics.Linecast (p1, p2, out hit, layerMask) || Physics.Linecast (p2, p1, out hit, layerMask))
				somebool = true;
		}
		if(somebool == true) {
			// richting points against the stroke, so this requires the stroke to run within 70
			// degrees of the target's local right axis.
			angle = Vector3.Angle(richting, -hit.transform.right);
			if(angle < 70) {
				((GameManager)Camera.main.GetComponent(typeof(GameManager))).LandingsTouch(gameObject.name);
				landingslijn = true;
				eindpunt = hit.transform.FindChild("eindpunt").position;
				eindpunt2 = hit.transform.FindChild("eindpunt2").position;
				// Drops the crossing point, then trailing points within 1.5 units of eindpunt,
				// rewinding aantalWayPoints to the previous segment end so their samples are
				// overwritten; index 0 is kept.
				mousepoints.RemoveAt(mousepoints.Count-1);
				for(int i = mousepoints.Count-1; i > 0; i--) {
					Vector3 mousepoint = mousepoints[i];
					if(Vector3.Distance(mousepoint, eindpunt) < 1.5f) {
						mousepoints.RemoveAt(i);
						if(pointssegment.Count > 0)
							pointssegment.RemoveAt(pointssegment.Count-1);
						if(pointssegment.Count > 0)
							aantalWayPoints = (int)(pointssegment[pointssegment.Count-1]);
					}else
						break;
				}
				Debug.Log("aantal mousepoints " + mousepoints.Count);
				
				someval = transform.position;
				someval.z = 90;
				// With only the aircraft point left, a midpoint toward eindpunt is added as
				// control so a triple can form.
				if(mousepoints.Count < 1)
					mousepoints.Add(someval);
				if(mousepoints.Count == 1) {
					p11 = (someval + eindpunt) * 0.5f;
					p11.z = 90;
					mousepoints.Add(p11);
				}
					
				mousepoints.Add(eindpunt);
				mousepoints.Add(eindpunt2);
				
				// With at most four points nothing from the stroke sits before the end points, so
				// sampling restarts at slot 1.
				if(mousepoints.Count <= 4)
					aantalWayPoints = 1;
				
				dikkeLijn.minDrawIndex = aantalWayPoints-1;
				dikkeLijn.drawStart = 0;
				
				// Re-smooths the last two triples, ending at eindpunt and then eindpunt2; the
				// final end slot holds eindpunt2, so the path ends there.
				if(mousepoints.Count >= 4) {
					index = mousepoints.Count-4;
					p0 = mousepoints[index+0];
					p11 = mousepoints[index+1];
					p3 = mousepoints[index+2];
					SmoothMousePoints(p0,p11,p3);
				}
				index = mousepoints.Count-3;
				p0 = mousepoints[index+0];
				p11 = mousepoints[index+1];
				p3 = mousepoints[index+2];
				SmoothMousePoints(p0,p11,p3);
			}
		}
	
		somebool = false;		
		// Helicopters get no angle check or trimming and target only eindpunt2.
		if(gameObject.name == "Helicopter(Clone)" || gameObject.name == "Chinook(Clone)") {
			layerMask = 1 << 11;
			if(Physics.Linecast (p1, p2, out hit, layerMask) || Physics.Linecast (p2, p1, out hit, layerMask))
				somebool = true;
		}
		if(somebool) {
			((GameManager)Camera.main.GetComponent(typeof(GameManager))).LandingsTouch(gameObject.name);
			landingslijn = true;
			eindpunt2 = hit.transform.FindChild("eindpunt2").position;
			eindpunt = eindpunt2;
			
			mousepoints.RemoveAt(mousepoints.Count-1);
			Debug.Log("aantal mousepoints " + mousepoints.Count);
			
			someval = transform.position;
			someval.z = 90;
			if(mousepoints.Count < 1)
				mousepoints.Add(someval);
			if(mousepoints.Count == 1) {
				p11 = (someval + eindpunt) * 0.5f;
				p11.z = 90;
				mousepoints.Add(p11);
			}
				
			mousepoints.Add(eindpunt);
			mousepoints.Add(eindpunt2);
			
			if(mousepoints.Count <= 4)
				aantalWayPoints = 1;
			
			dikkeLijn.minDrawIndex = aantalWayPoints-1;
			dikkeLijn.drawStart = 0;
			
			if(mousepoints.Count >= 4) {
				index = mousepoints.Count-4;
				p0 = mousepoints[index+0];
				p11 = mousepoints[index+1];
				p3 = mousepoints[index+2];
				SmoothMousePoints(p0,p11,p3);
			}
			index = mousepoints.Count-3;
			p0 = mousepoints[index+0];
			p11 = mousepoints[index+1];
			p3 = mousepoints[index+2];
			SmoothMousePoints(p0,p11,p3);
		}
		
		// A confirmed landing path plays the select sound, shows the white sprite and redraws all
		// samples; SmoothMousePoints clears landingslijn when the buffer fills, which skips this.
		if(landingslijn == true) {
			if(Globals.sound == true)
				audio.PlayOneShot(selectgeluid, volume);
			spritescript.spriteId = witte_id;
			dikkeLijn.drawEnd = aantalWayPoints;
			dikkeLijn.maxDrawIndex = aantalWayPoints;
			dikkeLijn.SetTextureScale(1.0f);
			dunneLijn.SetTextureScale(1.0f);
			dikkeLijn.Draw3D();
		}
	}
	
	/// <summary>
	/// Samples a quadratic Bezier from midpoint(p0,p1) to midpoint(p1,p2) with p1 as control, so
	/// consecutive segments meet without corners.
	/// </summary>
	public virtual void SmoothMousePoints(Vector3 p0, Vector3 p1, Vector3 p2)
	{
		Vector3 previousAverage = (p0 + p1) * 0.5f;
		Vector3 currentAverage = (p1+p2) * 0.5f;
		// Spacing is about 10 pixels on a 1440-wide screen, scaled with width. E.g. midpoints 2
		// units apart at 60 px per unit give 120 px, increment 1/12 and 12 samples at t 0..11/12;
		// equal midpoints make the increment infinite and give one sample.
		float pixelcount = Vector3.Distance(previousAverage, currentAverage) * aantalpixels_per_wereldpunt;
		float vergelijker = Screen.width / 1440.0f;
		float increment = 1.0f / (pixelcount/(10*vergelijker));
		float t = 0.0f;
		while(t < 1.0f)
		{
			Vector3 splinePos = new Vector3();
			// Writes stop at 299 so the provisional end p2 in slot aantalWayPoints stays within
			// the 300 entries.
			if(aantalWayPoints < 299) {
				splinePos = Bezier2(previousAverage, p1, currentAverage, t);
				dikkelijnpoints[aantalWayPoints] = splinePos;
				dunnelijnpoints[aantalWayPoints] = splinePos;
				aantalWayPoints++;
				
				dikkelijnpoints[aantalWayPoints] = p2;
				dunnelijnpoints[aantalWayPoints] = p2;
			}
			t += increment;
		}
		// A path that filled the buffer is not treated as a landing path.
		if(aantalWayPoints >= 299)
			landingslijn = false;
		pointssegment.Add(aantalWayPoints);
	}

	/// <summary>
	/// Moves the second-to-last raw point to the midpoint of p1 and p3, then samples into the thick
	/// line only, about every 20 pixels at 1440 wide, with t up to 1 inclusive.
	/// </summary>
	public virtual void SmoothMousePoints2(Vector3 p0,Vector3 p1,Vector3 p2, Vector3 p3) {
		p2 = (p1 + p3) *0.5f;
		mousepoints[mousepoints.Count-2] = p2;
		
		Vector3 previousAverage = (p0 + p1) * 0.5f;
		Vector3 currentAverage = (p1+p2) * 0.5f;
		float pixelcount = Vector3.Distance(p0, p2) * aantalpixels_per_wereldpunt;
		float vergelijker = Screen.width / 1440.0f;
		float t = 0.0f;
		float increment = 1.0f / (pixelcount/(20*vergelijker));
		
		dikkeLijn.minDrawIndex = aantalWayPoints-1;
		dikkeLijn.drawStart = 0;
		
		while(t <= 1.0f)
		{
			Vector3 splinePos = Bezier2(previousAverage, p1, currentAverage, t);
			if(aantalWayPoints < 300)
				dikkelijnpoints[aantalWayPoints] = splinePos;
			t += increment;
			aantalWayPoints++;
		}
	}
}
