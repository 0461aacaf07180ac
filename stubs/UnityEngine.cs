// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, camera, input, physics queries,
// PlayerPrefs and Application. Plain: nothing is drawn; Player (UnityEngine.Player.cs) runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Gives the name alone; Unity's Object.ToString also appends the type in parentheses.
		/// </summary>
		public override string ToString() => name;

		// A copy of the original's hierarchy: new components, their public fields copied, references into the
		// original's hierarchy pointed at the clone's own objects.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var kopieen = new Dictionary<Object, Object>();
			// The original must be a GameObject here, or the cast throws; Unity can also clone
			// from a component.
			GameObject kloon = Kopieer(((GameObject)original).transform, null, kopieen);
			foreach (var paar in kopieen)
				if (paar.Key is Component)
					foreach (FieldInfo veld in paar.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						// Only public fields are copied, and other reference values such as arrays
						// end up shared by both copies; Unity copies serialized fields, private
						// ones marked SerializeField included, by value.
						object waarde = veld.GetValue(paar.Key);
						if (waarde is Object o && kopieen.TryGetValue(o, out Object eigen))
							waarde = eigen;
						veld.SetValue(paar.Value, waarde);
					}
			kloon.name = original.name + "(Clone)";
			kloon.transform.position = position;
			kloon.transform.rotation = rotation;
			return kloon;
		}

		static GameObject Kopieer(Transform bron, Transform ouder, Dictionary<Object, Object> kopieen)
		{
			var go = new GameObject(bron.name) { layer = bron.gameObject.layer };
			go.SetActive(bron.gameObject.activeSelf);
			go.transform.parent = ouder;
			kopieen[bron.gameObject] = go;
			foreach (Component c in bron.gameObject.components)
				kopieen[c] = c is Transform ? go.transform : go.AddComponent(c.GetType());
			foreach (Transform kind in bron.kinderen)
				Kopieer(kind, go.transform, kopieen);
			return go;
		}

		/// <summary>
		/// Only a GameObject can be destroyed in this stub, or the cast throws; Unity also destroys
		/// components and assets.
		/// </summary>
		public static void Destroy(Object obj) => Player.weg.Add((GameObject)obj);
	}

	public class GameObject : Object
	{
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Player.scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		/// <summary>
		/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Collider collider => (Collider)GetComponent(typeof(Collider));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public Component AddComponent(Type type)
		{
			// Awake and OnEnable are not called on a new script here; Unity runs them at once when
			// the object is active.
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// Calls the method on every script of this object that has it, as Unity does.
		public void SendMessage(string methodName) => SendMessage(methodName, null, true);

		internal void SendMessage(string methodName, object value, bool requireReceiver)
		{
			bool ontvangen = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m == null || !activeInHierarchy)
					continue;
				ontvangen = true;
				Player.Roep(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!ontvangen && requireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool gestart;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform ouder;
		internal readonly List<Transform> kinderen = new List<Transform>();

		// As Unity's: the world position, rotation and scale stay when the parent changes.
		public Transform parent
		{
			get => ouder;
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				ouder?.kinderen.Remove(this);
				ouder = value;
				ouder?.kinderen.Add(this);
				position = p;
				rotation = r;
				localScale = ouder == null ? s : Deel(s, ouder.lossyScale);
			}
		}

		static Vector3 Deel(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

		public Vector3 lossyScale => ouder == null ? localScale : Vector3.Scale(ouder.lossyScale, localScale);

		public Vector3 position
		{
			get => ouder == null ? localPosition : ouder.position + ouder.rotation * Vector3.Scale(ouder.lossyScale, localPosition);
			set => localPosition = ouder == null ? value : Deel(Quaternion.Inverse(ouder.rotation) * (value - ouder.position), ouder.lossyScale);
		}

		public Quaternion rotation
		{
			get => ouder == null ? localRotation : ouder.rotation * localRotation;
			set => localRotation = ouder == null ? value : Quaternion.Inverse(ouder.rotation) * value;
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;

		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string deel in name.Split('/'))
				if ((t = t?.kinderen.Find(k => k.name == deel)) == null)
					return null;
			return t;
		}
	}

	public class Renderer : Component
	{
		// The sprite's own size, set by the scene; bounds holds it as the object is turned and scaled.
		public Vector3 size;

		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2;
				Quaternion r = transform.rotation;
				Vector3 x = r * new Vector3(s.x, 0, 0), y = r * new Vector3(0, s.y, 0), z = r * new Vector3(0, 0, s.z);
				return new Bounds(transform.position, 2 * new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x),
					Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z)));
			}
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// Whether the two overlap.
		internal abstract bool Raakt(Collider ander);

		// How far along the ray (origin, unit direction) a sphere of the given radius first touches this collider; -1 when
		// it doesn't, or when it starts inside, as Unity's casts don't report those.
		internal abstract float Afstand(Vector3 origin, Vector3 richting, float straal);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal Vector3 Midden => transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, center);

		internal float Straal
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}

		internal override bool Raakt(Collider ander) =>
			ander is SphereCollider s ? Vector3.Distance(Midden, s.Midden) < Straal + s.Straal : ander.Raakt(this);

		internal override float Afstand(Vector3 origin, Vector3 richting, float straal)
		{
			Vector3 oc = origin - Midden;
			float r = Straal + straal, b = Vector3.Dot(oc, richting), c = Vector3.Dot(oc, oc) - r * r;
			if (c <= 0 || b * b - c < 0)
				return -1;
			float t = -b - (float)Math.Sqrt(b * b - c);
			return t >= 0 ? t : -1;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// A box meets a sphere; two boxes are not tried, as no trigger in the scenes is a box.
		internal override bool Raakt(Collider ander) => ander is SphereCollider s && Vector3.Distance(s.Midden, Dichtst(s.Midden)) < s.Straal;

		// The point of the box nearest to p.
		Vector3 Dichtst(Vector3 p)
		{
			Vector3 s = transform.lossyScale, l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			l = new Vector3(Math.Clamp(l.x / s.x, center.x - size.x / 2, center.x + size.x / 2),
				Math.Clamp(l.y / s.y, center.y - size.y / 2, center.y + size.y / 2), Math.Clamp(l.z / s.z, center.z - size.z / 2, center.z + size.z / 2));
			return transform.position + transform.rotation * Vector3.Scale(s, l);
		}

		internal override float Afstand(Vector3 origin, Vector3 richting, float straal)
		{
			// In the box's own space, the box grown by the sphere's radius.
			Quaternion terug = Quaternion.Inverse(transform.rotation);
			Vector3 s = transform.lossyScale;
			Vector3 o = terug * (origin - transform.position), d = terug * richting;
			float[] oo = { o.x / s.x, o.y / s.y, o.z / s.z }, dd = { d.x / s.x, d.y / s.y, d.z / s.z };
			float[] mid = { center.x, center.y, center.z }, half = { size.x / 2 + straal / Math.Abs(s.x), size.y / 2 + straal / Math.Abs(s.y), size.z / 2 + straal / Math.Abs(s.z) };
			float tin = float.NegativeInfinity, tuit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-9f)
				{
					if (Math.Abs(oo[i] - mid[i]) > half[i])
						return -1;
					continue;
				}
				float t1 = (mid[i] - half[i] - oo[i]) / dd[i], t2 = (mid[i] + half[i] - oo[i]) / dd[i];
				tin = Math.Max(tin, Math.Min(t1, t2));
				tuit = Math.Min(tuit, Math.Max(t1, t2));
			}
			return tin <= tuit && tin >= 0 ? tin : -1;
		}
	}

	public class AudioClip : Object { }

	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
		/// <summary>
		/// Nothing plays and volumeScale is ignored; only the clip's name is reported, where Unity
		/// plays the clip once at that volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) => Player.Report("sound " + clip.name);
	}

	public class Camera : Behaviour
	{
		// An orthographic camera: half the screen's height in world units.
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				// The first active, enabled camera in the scene counts as main; Unity takes the
				// first enabled camera tagged MainCamera.
				foreach (GameObject go in Player.scene)
					if (go.activeInHierarchy && go.GetComponent(typeof(Camera)) is Camera c && c.enabled)
						return c;
				return null;
			}
		}

		float Breedte => orthographicSize * Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + transform.rotation *
			new Vector3((p.x / Screen.width * 2 - 1) * Breedte, (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / Breedte + 1) / 2 * Screen.width, (l.y / orthographicSize + 1) / 2 * Screen.height, l.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed and settable here; in Unity these are read-only and follow the real window.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Input
	{
		static bool neer, vast, los;
		public static Vector3 mousePosition;

		/// <summary>
		/// Only button 0 ever reads as pressed; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && neer;
		public static bool GetMouseButton(int button) => button == 0 && vast;
		public static bool GetMouseButtonUp(int button) => button == 0 && los;

		// For the host: the state of mouse button 0 for the next frame; down and up last that one frame.
		public static void Set(bool down, bool held, bool up, Vector3 position)
		{
			neer = down;
			vast = held;
			los = up;
			mousePosition = position;
		}

		internal static void EindeFrame() => neer = los = false;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float distance, int layerMask) =>
			Cast(ray.origin, ray.direction, radius, distance, layerMask, out hitInfo);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) =>
			Cast(ray.origin, ray.direction, 0, distance, layerMask, out hitInfo);

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
			Cast(start, (end - start).normalized, 0, (end - start).magnitude, layerMask, out hitInfo);

		// The nearest hit among the enabled colliders of active objects on the mask's layers.
		static bool Cast(Vector3 origin, Vector3 richting, float straal, float afstand, int layerMask, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.PositiveInfinity;
			foreach (Collider c in Player.Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float t = c.Afstand(origin, richting, straal);
				if (t >= 0 && t <= afstand && t < best)
				{
					best = t;
					hitInfo = new RaycastHit { transform = c.transform };
				}
			}
			return hitInfo.transform != null;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so the values are lost when the process ends; Unity saves
		/// PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, int> waarden = new Dictionary<string, int>();

		public static bool HasKey(string key) => waarden.ContainsKey(key);
		public static int GetInt(string key) => waarden.TryGetValue(key, out int w) ? w : 0;
		public static void SetInt(string key, int value) => waarden[key] = value;
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Player.volgende = name;
		/// <summary>
		/// Only reports the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Player.Report("open " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Player.Report(message?.ToString() ?? "Null");
		public static void LogError(object message) => Player.Report("error: " + message);
	}
}
