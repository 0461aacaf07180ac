// Stand-in for Unity's player loop, driven by the host one frame at a time: the running scene, Start and Update of its
// scripts, Destroy and Application.LoadLevel at the end of the frame, and what the engine reports (Report).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Vectrosity;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static string level;
		public static Action<string> Report = Console.WriteLine;
		static readonly Dictionary<string, Action> bouwers = new Dictionary<string, Action>();
		internal static readonly List<GameObject> weg = new List<GameObject>();
		static HashSet<(Collider, Collider)> contacten = new HashSet<(Collider, Collider)>();
		internal static string volgende;

		// The builder that makes the scene of a level name, as Application.LoadLevel asks for it.
		public static void Level(string name, Action builder) => bouwers[name] = builder;

		public static void Load(string name)
		{
			scene.Clear();
			VectorLine.lines.Clear();
			level = name;
			Report("level " + name);
			bouwers[name]();
		}

		// Keeps an object and its children out of the running scene: only its clones play.
		public static void Prefab(GameObject go)
		{
			scene.Remove(go);
			foreach (Transform kind in go.transform.kinderen)
				Prefab(kind.gameObject);
		}

		internal static IEnumerable<Collider> Colliders() => scene.Where(go => go.activeInHierarchy)
			.SelectMany(go => go.components).OfType<Collider>().Where(c => c.enabled);

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var scripts = scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour s in scripts)
				if (!s.gestart && Speelt(s))
				{
					s.gestart = true;
					Roep(s, "Start");
				}
			foreach (MonoBehaviour s in scripts)
				if (Speelt(s))
					Roep(s, "Update");
			Triggers();
			Input.EindeFrame();
			foreach (GameObject go in weg)
				Prefab(go);
			weg.Clear();
			if (volgende != null)
			{
				string naam = volgende;
				volgende = null;
				Load(naam);
			}
		}

		// OnTriggerEnter(other) to both objects, once, when two colliders, one of them a trigger, start to overlap.
		static void Triggers()
		{
			var nu = new HashSet<(Collider, Collider)>();
			List<Collider> cs = Colliders().ToList();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
					if ((cs[i].isTrigger || cs[j].isTrigger) && cs[i].Raakt(cs[j]) && nu.Add((cs[i], cs[j])) && !contacten.Contains((cs[i], cs[j])))
					{
						cs[i].gameObject.SendMessage("OnTriggerEnter", cs[j], false);
						cs[j].gameObject.SendMessage("OnTriggerEnter", cs[i], false);
					}
			contacten = nu;
		}

		static bool Speelt(MonoBehaviour s) => s.enabled && s.gameObject.activeInHierarchy;

		static void Roep(MonoBehaviour s, string naam)
		{
			MethodInfo m = s.GetType().GetMethod(naam, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			if (m != null)
				Roep(s, m, null);
		}

		// As Unity does, an exception in a script is reported and the frame goes on.
		internal static void Roep(Component c, MethodInfo m, object[] args)
		{
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Report("exception: " + e.InnerException);
			}
		}
	}
}
