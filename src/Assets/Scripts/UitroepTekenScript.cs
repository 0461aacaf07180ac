/*
 * Pins a sprite that lies off screen to the screen edge it crossed, at the point where its
 * parent's up direction meets that edge. It then pulses the sprite's scale and hides it after 3.5
 * seconds. Start must run first, because it records which edges were crossed and the clamped
 * coordinates. Update reapplies those every frame and drives the pulse through the shared incr,
 * tijd and pulseertijd fields.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UitroepTekenScript : MonoBehaviour {
	private float width, height;
	private float tijd = 0, pulseertijd = 0.5f;
	private float incr;
	private bool links = false, rechts = false, boven = false, onder = false;
	private float xpos = 0, ypos = 0;
	private tk2dSprite script;

	public virtual void Start()
	{
		// The left and bottom edges are taken as -width and -height, which treats the view as
		// centered on the origin.
		width = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).x;
		height = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height)).y;
		script = (tk2dSprite) this.GetComponent(typeof(tk2dSprite));
		// Growth per second is 1.5 times the starting x scale, so over one 0.5-second half-period
		// a scale of 1 grows to 1.75.
		incr = script.scale.x * 1.5f;
		transform.rotation = Quaternion.Euler(0, 0, 0);

		// Half the sprite's width is used as the inset from every edge, the top and bottom ones
		// too.
		float halve = renderer.bounds.size.x;
		halve /= 2;
		//p1 en p2 zijn overstaande en aanliggende zijde
		float p1 = 0;
		float p2 = 0;
		//angle is tussenliggende hoek
		float angle = 0;

		//cal y for top
		if(transform.position.y>height)
		{
			// p2 is the vertical distance from the parent to the top edge, and p1 = tan(angle)·p2
			// is the sideways run along the parent's up; at 45° with p2 = 4, p1 = 4.
			ypos = height - halve;
			p2 = ypos-transform.parent.position.y;
			p2 = Mathf.Abs(p2);
			angle = Vector3.Angle(new Vector3(0,1,0),transform.parent.up);
			angle = angle * Mathf.Deg2Rad;
			p1 = Mathf.Tan(angle) * p2;

			// Vector3.Angle is unsigned, so the side of the offset comes from which half of the
			// screen the sprite is on.
			if(transform.position.x>0)
				xpos = transform.position.x + p1;
			else
				xpos = transform.position.x - p1;

			boven = true;
		}
		//calc y for under
		if(transform.position.y<-height)
		{
			ypos = -height + halve;
			p2 = ypos-transform.parent.position.y;
			xpos = transform.position.x + transform.parent.up.x*p2;

			angle = Vector3.Angle(new Vector3(0,1,0),transform.parent.up);
			Debug.Log(angle);
			angle = angle * Mathf.Deg2Rad;
			p1 = Mathf.Tan(angle) * p2;
			Debug.Log("tan " + Mathf.Tan(angle));
			Debug.Log("dy " + p2);
			Debug.Log("dx " + p1);
			
			if(transform.position.x>0)
				xpos = transform.position.x - p1;
			else
				xpos = transform.position.x + p1;
			
			onder = true;
		}
		// cal x for left
		if(transform.position.x < -width)
		{
			// Beyond a side edge the roles swap: p1 is the horizontal distance to the edge and p2
			// the rise derived from the angle to world right.
			xpos = -width + halve;
			p1 = xpos - transform.parent.position.x;
			p1 = Mathf.Abs(p1);
			angle = Vector3.Angle(new Vector3(1,0,0),transform.parent.up);
			Debug.Log(angle);
			angle = angle * Mathf.Deg2Rad;
			p2 = Mathf.Tan(angle) * p1;
			Debug.Log("tan " + Mathf.Tan(angle));
			Debug.Log("dy " + p2);
			Debug.Log("dx " + p1);
			
			if(transform.position.y>0)
				ypos = transform.position.y - p2;
			else
				ypos = transform.position.y + p2;
			
			links = true;
		}
		//calc x for right
		if(transform.position.x>width)
		{
			rechts = true;
			xpos = width - halve;
			p1 = xpos - transform.parent.position.x;
			p1 = Mathf.Abs(p1);
			angle = Vector3.Angle(new Vector3(1,0,0),transform.parent.up);
			angle = angle * Mathf.Deg2Rad;
			p2 = Mathf.Tan(angle) * p1;
			
			if(transform.position.y>0)
				ypos = transform.position.y + p2;
			else
				ypos = transform.position.y - p2;
			
			rechts = true;
		}
		Debug.Log(boven);
		Debug.Log(links);
		Debug.Log(onder);
		Debug.Log(rechts);
	}

	public virtual void Update()
	{
		float halve = renderer.bounds.size.x;
		halve /= 2;
		Vector3 pos;
		// The flags can all be set together near a corner, and later blocks overwrite earlier
		// coordinates, so top or bottom decides the final y.
		if(links)
		{
			float xpos2 = -width+halve;
			pos = transform.position;
			pos.x = xpos2;
			transform.position = pos;
			float ypos2 = ypos;
			pos = transform.position;
			pos.y = ypos2;
			transform.position = pos;
		}
		if(rechts)
		{
			float xpos2 = width-halve;
			pos = transform.position;
			pos.x = xpos2;
			transform.position = pos;
			float ypos2 = ypos;
			pos = transform.position;
			pos.y = ypos2;
			transform.position = pos;
		}
		if(boven)
		{
			float xpos2 = xpos;
			pos = transform.position;
			pos.x = xpos2;
			transform.position = pos;
			float ypos2 = height-halve;
			pos = transform.position;
			pos.y = ypos2;
			transform.position = pos;
		}
		if(onder)
		{
			float xpos2 = xpos;
			pos = transform.position;
			pos.x = xpos2;
			transform.position = pos;
			float ypos2 = -height+halve;
			pos = transform.position;
			pos.y = ypos2;
			transform.position = pos;
		}

		// Both axes grow by the same incr, which is derived from the x scale only.
		float scaleX = script.scale.x + Time.deltaTime * incr;
		Vector3 scale = script.scale;
		scale.x = scaleX;
		script.scale = scale;
		float scaleY = script.scale.y + Time.deltaTime * incr;
		Vector3 scale2 = script.scale;
		scale2.y = scaleY;
		script.scale = scale2;
		this.tijd += Time.deltaTime;
		// Each time tijd passes the next half-second mark the direction flips, so the sprite
		// swells and shrinks in turn.
		if (tijd > pulseertijd)
		{
			pulseertijd += 0.5f;
			incr = -incr;
		}
		
		// Deactivating the object also stops further Update calls.
		if (tijd > 3.5f)
		{
			this.gameObject.active = false;
		}
	}
}
