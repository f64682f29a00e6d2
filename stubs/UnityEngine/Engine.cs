// Stands in for the Unity engine: time, input, prefs, screen, scenes, GUI and the components the
// scripts read.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float) Host.gameTime;
		public static float timeScale = 1;
		// The fixed step: the scripts read it in FixedUpdate.
		public static float deltaTime => Host.FixedStep * timeScale;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int min, int max) => generator.Next(min, max);

		public static void InitState(int seed) => generator = new System.Random(seed);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public static float GetFloat(string key) => values.TryGetValue(key, out float v) ? v : 0;

		public static void SetFloat(string key, float value) => values[key] = value;

		public static void DeleteAll() => values.Clear();
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public static class Application
	{
		internal static bool quitAsked;
		public static int loadedLevel { get; internal set; }

		// The current scene ends at the end of this frame; the host then builds scene n.
		public static void LoadLevel(int n)
		{
			loadedLevel = n;
			Host.sceneEnds = true;
		}

		public static void Quit() => quitAsked = true;
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) => floats[name] = value;

		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }

		internal Collision2D(GameObject other) => gameObject = other;
	}

	public class GUIText : Behaviour
	{
		public int fontSize;
	}

	public class GUIStyle
	{
	}

	public class GUISkin
	{
		public GUIStyle button;
	}

	public static class GUI
	{
		public static GUISkin skin { get; } = new GUISkin();
		public static Matrix4x4 matrix;

		// True in the OnGUI pass whose click, mapped through matrix, falls inside position; the
		// button that takes the click uses it up.
		public static bool Button(Rect position, string text)
		{
			if (!(Host.click is Vector2 click))
				return false;
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height, 0));
			bool inside = click.x >= System.Math.Min(a.x, b.x) && click.x < System.Math.Max(a.x, b.x)
				&& click.y >= System.Math.Min(a.y, b.y) && click.y < System.Math.Max(a.y, b.y);
			if (inside)
				Host.click = null;
			return inside;
		}
	}
}
