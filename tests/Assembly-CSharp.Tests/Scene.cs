using System;
using System.Linq;
using System.Reflection;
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
	protected static Component Make(Type type, string tag = "Untagged", float x = 0, float y = 0)
	{
		GameObject g = new GameObject(type.Name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		Component c = (Component) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
		Host.Prefabs(c);
		return c;
	}

	protected static T Make<T>(string tag = "Untagged", float x = 0, float y = 0) where T : Component, new() => (T) Make(typeof(T), tag, x, y);

	// A scene object whose Collider2D is a trigger.
	protected static T Trigger<T>(string tag = "Untagged", float x = 0, float y = 0) where T : Component, new()
	{
		T c = Make<T>(tag, x, y);
		(c as Collider2D ?? c.gameObject.AddComponent<Collider2D>()).isTrigger = true;
		return c;
	}

	// A GUI button shown at sizegui 1.
	protected static Component Button(Type type, string tag = "Untagged")
	{
		Component c = Make(type, tag);
		type.GetField("sizegui").SetValue(c, 1);
		return c;
	}

	protected static T Button<T>(string tag = "Untagged") where T : Component, new() => (T) Button(typeof(T), tag);

	// A click at a point of the 1920x1080 window, taken in the next step's OnGUI.
	protected static void Press(float x, float y)
	{
		Host.Click(x, y);
		Host.Step();
	}

	protected static int Count(string name) => Host.Scene.Count(g => g.name == name);

	protected static Vector3 Where(string name) => Host.Scene.First(g => g.name == name).transform.position;
}
