// The host's part of a scene: Unity's scenes are not rebuilt, so the example and the tests
// make the objects that a level holds and run its frames.
using System;
using System.Linq;
using UnityEngine;

public static class Scene
{
	public static GameObject Object(string name, string tag = "Untagged", GameObject parent = null)
	{
		var o = new GameObject(name) { tag = tag };
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	// Each GameObject, GameObject[] or engine-part field that the scene leaves empty gets a new,
	// inactive object of the field's name (three for an array), as a level's hidden UI would be.
	public static T Fill<T>(T script) where T : Component
	{
		foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
		{
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Hidden(field.Name));
			else if (field.FieldType == typeof(GameObject[]))
				field.SetValue(script, Enumerable.Range(0, 3).Select(i => Hidden(field.Name + i)).ToArray());
			else if (typeof(Component).IsAssignableFrom(field.FieldType) && !typeof(MonoBehaviour).IsAssignableFrom(field.FieldType))
				field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(Hidden(field.Name), null));
		}
		return script;
	}

	static GameObject Hidden(string name)
	{
		var o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	// Runs frames of 1/50 s until done() holds, at most the given number of seconds; true when it held.
	public static bool RunUntil(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 50 && !done(); i++)
			Host.Frame(0.02f);
		return done();
	}

	public static void Run(float seconds) => RunUntil(() => false, seconds);
}
