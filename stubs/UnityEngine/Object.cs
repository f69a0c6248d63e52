// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): Unity cannot be had here, so this plain version lets the game's
// scripts run on .NET. The frame loop that drives it is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		public virtual string name { get; set; }

		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object o) => (object)o != null && o.alive;

		/// <summary>
		/// Only a GameObject is destroyed, and at once. For a component this does nothing, unlike
		/// Unity, which removes the component and waits until after the current update loop to
		/// destroy.
		/// </summary>
		public static void Destroy(Object obj) => (obj as GameObject)?.Remove();

		public static void Destroy(Object obj, float seconds) => Host.Run(null, Later(seconds, () => Destroy(obj)));

		/// <summary>
		/// A component here throws an invalid cast, unlike Unity, which keeps the component's
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;

		internal static IEnumerator Later(float seconds, Action action)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool self = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool active { get => self; set => SetActive(value); }
		internal bool activeInHierarchy => self && alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Camera camera => GetComponent<Camera>();

		public void SetActive(bool value)
		{
			self = value;
			// Only Awake runs on activation; OnEnable and OnDisable are never called, unlike in
			// Unity.
			if (activeInHierarchy)
				Wake();
		}

		void Wake()
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Awake();
			foreach (var child in transform.children.ToList())
				if (child.gameObject.self)
					child.gameObject.Wake();
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType))
					AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy)
				b.Awake();
			return c;
		}

		public void SendMessageUpwards(string method)
		{
			bool received = false;
			for (var t = transform; t != null; t = t.parent)
				foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					received |= b.Call(method);
			if (!received)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}

		/// <summary>
		/// An undefined tag just gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		internal void Remove()
		{
			destroyed = true;
			Host.objects.Remove(this);
			foreach (var child in transform.children.ToList())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		internal override bool alive => gameObject.alive;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awoken;
		internal bool started;

		internal void Awake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
		}

		MethodInfo Find(string method) => GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == method);

		// Calls the method of that name, as Unity's messages do; false when this script has none.
		internal bool Call(string method, params object[] args)
		{
			var m = Find(method);
			if (m == null)
				return false;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

		public void StartCoroutine(string method) => StartCoroutine(method, null);

		public void StartCoroutine(string method, object value)
		{
			var m = Find(method);
			var p = m.GetParameters();
			StartCoroutine((IEnumerator)m.Invoke(this, p.Length == 0 ? null : new[] { Convert.ChangeType(value, p[0].ParameterType) }));
		}

		public void Invoke(string method, float seconds) => StartCoroutine(Later(seconds, () => Call(method)));
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Adds only the parent's position, ignoring its rotation and scale, which Unity
			// applies.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 forward
		{
			get
			{
				// Only the yaw counts here; Unity's forward also tilts with the x and z rotation.
				double y = rotation.eulerAngles.y * Math.PI / 180;
				return new Vector3((float)Math.Sin(y), 0, (float)Math.Cos(y));
			}
		}

		public Transform GetChild(int index) => children[index];

		public void Rotate(float x, float y, float z) => rotation = Quaternion.Euler(rotation.eulerAngles.x + x, rotation.eulerAngles.y + y, rotation.eulerAngles.z + z);
	}

	public class RectTransform : Transform
	{
	}
}
