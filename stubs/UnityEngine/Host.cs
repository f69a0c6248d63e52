// Stand-in for the Unity player's own part: the scene's object list, the frame loop, coroutines
// and the box-collider physics. The example and the tests play the host with Host.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wake;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static int frame;

		// One frame of the game: time, Start/Update, coroutines, physics, then the input edges are cleared.
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Scripts().Where(b => !b.started))
			{
				b.started = true;
				Safely(() => b.Call("Start"));
			}
			foreach (var b in Scripts().Where(b => b.started))
				Safely(() => b.Call("Update"));
			foreach (var r in routines.ToList())
			{
				if (r.owner != null && !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (frame > r.frame && Time.time >= r.wake)
					Safely(() => Step(r));
			}
			Collide();
			Input.EndFrame();
		}

		// Clears the scene, the saved prefs, the clock and the input for a new run of the game.
		public static void Reset()
		{
			foreach (var o in objects.ToList())
				o.Remove();
			Application.LoadLevel(0);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.hasQuit = false;
			Application.openedURL = null;
			AndroidJavaObject.calls.Clear();
			PlayerPrefs.DeleteAll();
			routines.Clear();
			contacts.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
		}

		internal static void Unload()
		{
			foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				o.Remove();
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			r.frame = frame;
			if (!r.steps.MoveNext())
				routines.Remove(r);
			else
				r.wake = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
		}

		static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

		internal static List<Collider> Colliders() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		static void Safely(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
		}

		static void Collide()
		{
			var all = Colliders().OrderBy(c => c.id).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].Overlaps(all[j]))
						now.Add((all[i], all[j]));
			// Enter messages go out even when neither object has a Rigidbody, unlike Unity, which
			// needs one on at least one of the pair; no Stay message is ever sent.
			foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToList())
			{
				bool trigger = a.isTrigger || b.isTrigger;
				Send(a, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision(b));
				Send(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision(a));
			}
			// Pairs with a trigger get no exit message here, unlike Unity, which sends
			// OnTriggerExit.
			foreach (var (a, b) in contacts.Where(p => !now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger).ToList())
			{
				Send(a, "OnCollisionExit", new Collision(b));
				Send(b, "OnCollisionExit", new Collision(a));
			}
			contacts = now;
		}

		static void Send(Collider to, string message, object other)
		{
			foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
				Safely(() => b.Call(message, other));
		}
	}
}
