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

	protected static int Count(string name) => Host.Scene.Count(g => g.name == name);
}
