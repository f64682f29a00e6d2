// Stands in for the Unity engine: the host side that plays the engine's part for the tests and the
// example. It holds the scene, runs the steps, sends the messages by name and stands in for the
// physics engine's contacts.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FixedStep = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<(GameObject obj, decimal at)> timedDestroys = new List<(GameObject, decimal)>();
		static readonly List<GameObject> frameDestroys = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Contact> contacts = new List<Contact>();
		internal static decimal gameTime;
		internal static Vector2? click;
		internal static bool sceneEnds;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public decimal at;
		}

		class Contact
		{
			public GameObject a, b;
			public bool trigger, entered, parted;
		}

		// The live scene objects: never prefabs, never destroyed ones.
		public static IReadOnlyList<GameObject> Scene => scene;
		public static bool QuitAsked => Application.quitAsked;

		public static void Reset()
		{
			foreach (GameObject g in scene.ToArray())
				Kill(g);
			toAwake.Clear();
			toStart.Clear();
			timedDestroys.Clear();
			frameDestroys.Clear();
			gameTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Input.axes.Clear();
			Input.buttons.Clear();
			click = null;
			sceneEnds = false;
			Application.loadedLevel = 0;
			Application.quitAsked = false;
		}

		public static void Window(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// A template kept out of the scene: it gets no messages and is not found by tag.
		public static GameObject Prefab(string name, string tag = "Untagged")
		{
			GameObject prefab = new GameObject(name);
			prefab.tag = tag;
			scene.Remove(prefab);
			return prefab;
		}

		// Sets each unset public GameObject field of c to an empty template named after it, as the
		// Inspector would hold one there.
		public static void Prefabs(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields())
				if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null)
					f.SetValue(c, Prefab(c.GetType().Name + "." + f.Name));
		}

		public static void Click(float x, float y) => click = new Vector2(x, y);

		public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

		public static void SetButton(string buttonName, bool down)
		{
			if (down)
				Input.buttons.Add(buttonName);
			else
				Input.buttons.Remove(buttonName);
		}

		public static void Touch(GameObject a, GameObject b) => contacts.Add(new Contact { a = a, b = b, trigger = ColliderOf(a).isTrigger || ColliderOf(b).isTrigger });

		public static void Part(GameObject a, GameObject b)
		{
			foreach (Contact c in contacts)
				if (ReferenceEquals(c.a, a) && ReferenceEquals(c.b, b) || ReferenceEquals(c.a, b) && ReferenceEquals(c.b, a))
					c.parted = true;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < (int) System.Math.Round(seconds / FixedStep); i++)
				Step();
		}

		public static void Step()
		{
			foreach (MonoBehaviour b in Take(toAwake))
				Awake(b);
			foreach (MonoBehaviour b in Take(toStart))
				if (b != null)
					Call(b, "Start");
			if (Time.timeScale > 0)
			{
				gameTime += (decimal) FixedStep * (decimal) Time.timeScale;
				SendAll("FixedUpdate");
				Physics();
			}
			SendAll("Update");
			foreach (Routine r in routines.ToArray())
				if (r.at <= gameTime && routines.Remove(r))
					Resume(r);
			foreach ((GameObject obj, decimal at) d in timedDestroys.ToArray())
				if (d.at <= gameTime && timedDestroys.Remove(d))
					frameDestroys.Add(d.obj);
			SendAll("OnGUI");
			click = null;
			foreach (GameObject g in Take(frameDestroys))
				Kill(g);
			if (sceneEnds)
				foreach (GameObject g in scene.ToArray())
					Kill(g);
			sceneEnds = false;
		}

		static List<T> Take<T>(List<T> list)
		{
			List<T> taken = new List<T>(list);
			list.Clear();
			return taken;
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b == null)
				return;
			Call(b, "Awake");
			toStart.Add(b);
		}

		internal static void Destroy(GameObject obj, float t)
		{
			if (t > 0)
				timedDestroys.Add((obj, gameTime + (decimal) t));
			else
				frameDestroys.Add(obj);
		}

		// Destroys obj and its children; their contacts and coroutines end with them.
		static void Kill(GameObject obj)
		{
			if (obj.dead)
				return;
			obj.dead = true;
			scene.Remove(obj);
			contacts.RemoveAll(c => ReferenceEquals(c.a, obj) || ReferenceEquals(c.b, obj));
			routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, obj));
			foreach (Transform child in obj.transform.children.ToArray())
				Kill(child.gameObject);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Resume(new Routine { owner = owner, body = body });

		// Runs the coroutine up to its next yield; a WaitForSeconds resumes it that much game time later.
		static void Resume(Routine r)
		{
			if (r.owner == null || !r.body.MoveNext())
				return;
			r.at = gameTime + (r.body.Current is WaitForSeconds w ? (decimal) w.seconds : 0);
			routines.Add(r);
		}

		static void Physics()
		{
			foreach (Contact c in contacts.ToArray())
			{
				string message = "On" + (c.trigger ? "Trigger" : "Collision") + (c.parted ? "Exit" : c.entered ? "Stay" : "Enter") + "2D";
				c.entered = true;
				if (c.parted)
					contacts.Remove(c);
				Send(c.a, message, c.trigger ? (object) ColliderOf(c.b) : new Collision2D(c.b));
				Send(c.b, message, c.trigger ? (object) ColliderOf(c.a) : new Collision2D(c.a));
			}
		}

		static Collider2D ColliderOf(GameObject g) => g.GetComponent<Collider2D>() ?? g.AddComponent<Collider2D>();

		static void SendAll(string message)
		{
			foreach (GameObject g in scene.ToArray())
				Send(g, message, null);
		}

		static void Send(GameObject g, string message, object arg)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b && !toAwake.Contains(b) && !toStart.Contains(b))
					Call(b, message, arg);
		}

		// Messages are found by name, public or private, as Unity finds them.
		static void Call(MonoBehaviour b, string message, object arg = null)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}
	}
}
