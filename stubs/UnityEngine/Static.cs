// Stand-in for Unity's static services: time, input, logging, PlayerPrefs (kept in memory),
// level loading, Resources from the Assets/Resources/ folder shipped beside the build, and the
// Android Java bridge, which only records its calls since Android is not here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public enum KeyCode
	{
		Escape,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool clicked;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && clicked;

		// The arrow keys, as Unity's default axes read them.
		public static float GetAxis(string axisName) => axisName == "Horizontal"
			? (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0)
			: (held.Contains(KeyCode.UpArrow) ? 1 : 0) - (held.Contains(KeyCode.DownArrow) ? 1 : 0);

		// The host's part: what the player does before the next frame.
		public static void Press(KeyCode key)
		{
			held.Add(key);
			down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			held.Remove(key);
			up.Add(key);
		}

		public static void Click(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			clicked = true;
		}

		internal static void Clear()
		{
			held.Clear();
			EndFrame();
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			clicked = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public static class Resources
	{
		// An asset named path when Assets/Resources/path.* ships with the game, else null.
		public static T Load<T>(string path) where T : Object, new()
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
			var folder = Path.GetDirectoryName(file);
			bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, Path.GetFileName(file) + ".*").Any();
			return found ? new T { name = path } : null;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }
		public static bool hasQuit { get; internal set; }
		public static string openedURL { get; internal set; }

		// Unloads every object not kept by DontDestroyOnLoad; the host builds the next level's objects.
		public static void LoadLevel(int index)
		{
			Host.Unload();
			loadedLevel = index;
			loadedLevelName = null;
		}

		public static void LoadLevel(string name)
		{
			Host.Unload();
			loadedLevelName = name;
		}

		public static void Quit() => hasQuit = true;
		public static void OpenURL(string url) => openedURL = url;
	}

	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string>();
		protected readonly string className;

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName) => calls.Add(className + "." + methodName);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T CallStatic<T>(string methodName) where T : AndroidJavaObject
		{
			Call(methodName);
			return (T)new AndroidJavaObject(className);
		}
	}
}
