// Stand-in for Unity's scene objects and player loop (UnityEngine): it calls the scripts' messages
// by name and keeps their data; it draws nothing and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Gone at the end of the frame.
		public static void Destroy(Object obj) { Engine.destroyed.Add(obj); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			// A scene being loaded wakes its scripts together once it is built.
			if (!Engine.loading && component is MonoBehaviour script && activeInHierarchy) Engine.Awake(script);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		// The object's own components first, then its children's.
		public Component[] GetComponentsInChildren(Type type)
		{
			return components.Where(type.IsInstanceOfType)
				.Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren(type))).ToArray();
		}

		/// <summary>
		/// Returns null for a tag that is not defined, where Unity throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		/// <summary>
		/// Unlike Unity, position and localPosition are separate fields: setting one, or moving the
		/// parent, never changes the other.
		/// </summary>
		public Vector3 position, localPosition, eulerAngles;
		public readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		/// <summary>
		/// Angles just add up, with no wrap into 0–360 as Unity's eulerAngles gives.
		/// </summary>
		public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void Invoke(string method, float time) { Engine.invokes.Add(new Engine.Call(this, method, Engine.now + time, -1)); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.invokes.Add(new Engine.Call(this, method, Engine.now + time, repeatRate)); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(c => c.script == this && c.method == method); }

		// Runs to its first yield at once, then on in the frame step.
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Call(this, routine, Engine.now)); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public static class Time
	{
		/// <summary>
		/// Always 0.02, while Unity's deltaTime follows the real frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.step; } }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get { return false; } }

		// Loads at the end of the frame, as Unity does.
		public static void LoadLevel(string name)
		{
			Engine.pending = name;
		}
	}

	// What the host drives: the scene builders it registers, and the frame step.
	public static class Engine
	{
		public class Call
		{
			public MonoBehaviour script;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;

			public Call(MonoBehaviour script, string method, double due, float repeat) { this.script = script; this.method = method; this.due = due; this.repeat = repeat; }
			public Call(MonoBehaviour script, IEnumerator routine, double due) { this.script = script; this.routine = routine; this.due = due; }
		}

		public const float step = 0.02f;
		public static double now;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static readonly List<Call> invokes = new List<Call>(), routines = new List<Call>();
		internal static bool loading;
		internal static string pending;

		// An unknown name logs an error and leaves the scene as it is.
		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Console.WriteLine("Error: Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.awake)) Send(script, "OnDestroy");
			scene.Clear();
			invokes.Clear();
			routines.Clear();
			Application.loadedLevelName = name;
			loading = true;
			scenes[name]();
			loading = false;
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / step); frames > 0; frames--) Step();
		}

		public static void Step()
		{
			foreach (MonoBehaviour script in Scripts().Where(s => !s.awake)) Awake(script);
			foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started))
			{
				script.started = true;
				Send(script, "Start");
			}
			// FixedUpdate runs exactly once per frame; Unity may run it several times or not at
			// all.
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (Call call in invokes.Where(Due).ToList())
			{
				if (call.repeat < 0) invokes.Remove(call);
				else call.due += call.repeat;
				Send(call.script, call.method);
			}
			foreach (Call call in routines.Where(Due).ToList())
			{
				routines.Remove(call);
				Resume(call);
			}
			Broadcast("LateUpdate");
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			Input.EndFrame();
			foreach (Object obj in destroyed)
			{
				// Destroyed scripts get no OnDestroy here, unlike Unity.
				if (obj is GameObject o) scene.RemoveAll(x => Under(x.transform, o));
				else if (obj is Component c) c.gameObject.components.Remove(c);
			}
			destroyed.Clear();
			now += step;
			if (pending != null)
			{
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		// A message goes to every script that has a method of that name, whatever its access.
		public static void Send(Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static void Awake(MonoBehaviour script)
		{
			script.awake = true;
			Send(script, "Awake");
		}

		internal static void Resume(Call call)
		{
			if (!call.routine.MoveNext()) return;
			WaitForSeconds wait = call.routine.Current as WaitForSeconds;
			call.due = now + (wait == null ? step : wait.seconds);
			routines.Add(call);
		}

		static List<MonoBehaviour> Scripts()
		{
			return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started)) Send(script, message);
		}

		static bool Under(Transform t, GameObject o) { return t != null && (t.gameObject == o || Under(t.parent, o)); }

		static bool Due(Call call) { return Alive(call.script) && call.due <= now + 1e-4; }

		static bool Alive(MonoBehaviour script) { return scene.Contains(script.gameObject) && script.gameObject.components.Contains(script); }
	}
}
