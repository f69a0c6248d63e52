using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global, as in Unity: the tests run one at a time, each on a new game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		// Statics outlive a test, so each one the game writes is put back before the next test.
		Host.Reset();
		Forever.instance = null;
		mainmenu.isBackToMainMenu = false;
	}

	// A level's MainCamera: the dialogs with their UI, the clock, and the camera control with
	// target i at x = 100 (i + 1) and view i at y = 10 (i + 1).
	protected static GameDialogs Level(int level)
	{
		Application.LoadLevel(level);
		var camera = Scene.Object("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		var control = camera.AddComponent<VehicleController>();
		control.targets = Enumerable.Range(0, 5).Select(i => Place(Scene.Object("target" + i), 100 * (i + 1)).transform).ToArray();
		control.views = Enumerable.Range(0, 3).Select(i => new Vector3(0, 10 * (i + 1), 0)).ToArray();
		camera.AddComponent<TimeController>();
		return Scene.Fill(camera.AddComponent<GameDialogs>());
	}

	protected static Vector3 CameraAt => GameObject.FindWithTag("MainCamera").transform.position;

	// A vehicle as the levels hold one: body, collider, engine and both steerings, and a sound source.
	protected static GameObject Vehicle(string name, string tag = "Untagged")
	{
		var v = Scene.Object(name, tag);
		v.AddComponent<Rigidbody>();
		v.AddComponent<Collider>();
		v.AddComponent<AudioSource>();
		v.AddComponent<CarController>();
		v.AddComponent<Rotation>();
		v.AddComponent<Rotation3>().enabled = false;
		return v;
	}

	protected static GameObject Place(GameObject o, float x, float z = 0)
	{
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	// Something named so, with a collider, where `at` stands: the next frame they touch.
	protected static GameObject Touch(GameObject at, string name, string tag = "Untagged", bool trigger = true)
	{
		var o = Scene.Object(name, tag);
		o.transform.position = at.transform.position;
		o.AddComponent<Collider>().isTrigger = trigger;
		// One frame lets the touch reach the scripts before the caller asserts.
		Host.Frame(0.02f);
		return o;
	}

	// A button's collider at (x, 0, 10), ahead of a camera at the origin, and a click on it.
	protected static GameObject Clickable(string name, float x, GameObject parent = null)
	{
		var b = Scene.Object(name, parent: parent);
		// z 10 puts the button in front of a camera at the origin, so a click at the same x hits
		// it.
		b.transform.position = new Vector3(x, 0, 10);
		b.AddComponent<Collider>();
		b.AddComponent<SpriteRenderer>();
		return b;
	}

	protected static void Click(float x)
	{
		Input.Click(x, 0);
		Host.Frame(0.02f);
	}

	protected static void Press(KeyCode key)
	{
		// Down on one frame and up on the next, so a check for the key going down sees it once.
		Input.Press(key);
		Host.Frame(0.02f);
		Input.Release(key);
		Host.Frame(0.02f);
	}

	/// <summary>
	/// The test on c skips clip slots that are null.
	/// </summary>
	protected static bool Played(Component source, string clip) => source.GetComponent<AudioSource>().played.Any(c => c && c.name == clip);
}
