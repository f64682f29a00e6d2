using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the game's state are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the stand-in's reset and builds its objects as Unity would load them.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
		Host.Window(1920, 1080);
	}

	// A scene object with one script, its prefab fields holding empty templates.
	protected static T Make<T>(string tag = "Untagged", float x = 0, float y = 0) where T : Component, new()
	{
		GameObject g = new GameObject(typeof(T).Name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		T c = g.AddComponent<T>();
		Host.Prefabs(c);
		return c;
	}

	// A GUI button shown at sizegui 1.
	protected static T Button<T>(string tag = "Untagged") where T : Component, new()
	{
		T c = Make<T>(tag);
		typeof(T).GetField("sizegui").SetValue(c, 1);
		return c;
	}

	protected static Component Button(System.Type type) => (Component) typeof(Scene).GetMethod(nameof(Button), 1,
		System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, new[] { typeof(string) }, null)
		.MakeGenericMethod(type).Invoke(null, new object[] { "Untagged" });

	// A click at a point of the 1920x1080 window, taken in the next step's OnGUI.
	protected static void Press(float x, float y)
	{
		Host.Click(x, y);
		Host.Step();
	}

	protected static int Count(string name) => Host.Scene.Count(g => g.name == name);

	protected static Vector3 Where(string name) => Host.Scene.First(g => g.name == name).transform.position;
}
