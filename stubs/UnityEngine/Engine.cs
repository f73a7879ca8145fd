// Stand-in for the Unity 4 engine's core, plain: only what lets the game's scripts run. The scene as a list of
// GameObjects, components, the frame loop (Start, Update, coroutines, physics, OnGUI, Destroy), level loading
// through the host's builders, and the lines that report what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Not Unity's: the engine's loop, driven by the host.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static List<string> reports = new List<string>();
		public static List<string> screen = new List<string>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static string nextLevel;
		internal static bool building;
		internal static int frames;

		public static void Report(string line)
		{
			reports.Add(line);
		}

		public static List<T> Components<T>()
		{
			return scene.SelectMany(g => g.components).OfType<T>().ToList();
		}

		public static void Load(string name)
		{
			foreach (var go in scene.ToList())
				go.Remove();
			coroutines.Clear();
			GUI.focusedControl = null;
			building = true;
			builders[name]();
			building = false;
			foreach (var b in Components<MonoBehaviour>())
				Call(b, "Awake");
			Report("scene " + name);
		}

		public static void Call(Component target, string method, params object[] args)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && !target.destroyed)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public static void Frame()
		{
			frames++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			var behaviours = Components<MonoBehaviour>();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in behaviours)
				Call(b, "Update");
			foreach (var c in coroutines.ToList())
				c.Step();
			Physics2D.Step();
			screen.Clear();
			foreach (var t in Components<GUIText>().Where(t => t.material.color.a > 0))
				screen.Add("text " + t.text + (t.transform.localScale.x == 1 ? "" : string.Format(" (scale {0:0.00})", t.transform.localScale.x)));
			screen.AddRange(Physics2D.Row());
			// OnGUI runs once per event, as Unity does: layout, the touch or typing, if any, and repaint.
			var events = new List<EventType> { EventType.Layout };
			if (Input.click != null)
				events.Add(EventType.MouseUp);
			if (Input.typed != null)
				events.Add(EventType.KeyDown);
			events.Add(EventType.Repaint);
			foreach (var e in events)
			{
				Event.current.type = e;
				foreach (var b in Components<MonoBehaviour>())
				{
					GUI.enabled = true;
					Call(b, "OnGUI");
				}
			}
			foreach (var o in scene.SelectMany(g => g.components.Prepend<Object>(g)).Where(o => o.dieAt <= Time.time).ToList())
				Object.Destroy(o);
			Input.click = null;
			Input.key = null;
			Input.typed = null;
			var level = nextLevel;
			nextLevel = null;
			if (level != null)
				Load(level);
		}

		public static void Pause(bool paused)
		{
			foreach (var b in Components<MonoBehaviour>())
				Call(b, "OnApplicationPause", paused);
		}
	} // class Engine

	public class Object
	{
		public string name;
		internal bool destroyed;
		internal float dieAt = float.MaxValue;

		/// <summary>
		/// Unlike Unity, which clones any Object and applies the rotation, this stub casts to
		/// GameObject, so another type throws, and the rotation argument is ignored.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = ((GameObject)original).Clone();
			clone.transform.position = position;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// This stub removes the object at once, so it leaves the scene and its components'
			// lists in the middle of the frame; Unity only marks it and destroys it after the
			// current Update loop.
			obj.Remove();
		}

		public static void Destroy(Object obj, float t)
		{
			obj.dieAt = Math.Min(obj.dieAt, Time.time + t);
		}

		internal virtual void Remove()
		{
			destroyed = true;
		}
	} // class Object

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => g.name == name);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			foreach (var f in type.GetFields().Where(f => f.FieldType == typeof(GUIStyle) || f.FieldType == typeof(GUISkin)))
				if (f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			components.Add(c);
			if (!Engine.building)
				Engine.Call(c, "Awake");
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		internal GameObject Clone()
		{
			var clone = new GameObject(name);
			clone.transform.localScale = transform.localScale;
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			foreach (var child in transform.children)
			{
				var childClone = child.gameObject.Clone();
				childClone.transform.parent = clone.transform;
				childClone.transform.localPosition = child.localPosition;
			}
			return clone;
		}

		internal override void Remove()
		{
			base.Remove();
			Engine.scene.Remove(this);
			foreach (var c in components.ToList())
				c.destroyed = true;
			foreach (var child in transform.children.ToList())
				child.gameObject.Remove();
			transform.parent = null;
		}
	} // class GameObject

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody2D rigidbody2D { get { return gameObject.GetComponent<Rigidbody2D>(); } }

		public GUIText guiText { get { return gameObject.guiText; } }

		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public Component GetComponentInChildren(Type type)
		{
			return GetComponent(type) ?? transform.children.Select(t => t.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}

		internal override void Remove()
		{
			base.Remove();
			gameObject.components.Remove(this);
		}
	} // class Component

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}
	} // class MonoBehaviour

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		float resumeAt;
		int frame = -1;

		// Runs the routine to its next yield once its wait is over, at most once a frame.
		internal void Step()
		{
			if (Time.time < resumeAt || frame == Engine.frames)
				return;
			frame = Engine.frames;
			if (owner.destroyed || !routine.MoveNext())
			{
				Engine.coroutines.Remove(this);
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}
	} // class Coroutine

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	} // class WaitForSeconds

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// Setting the parent keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// The world position here is the parent's position plus the local one; Unity also
			// applies the parent's rotation and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			// Adds the point to the position only, where Unity's TransformPoint also applies the
			// rotation and scale.
			return position + point;
		}
	} // class Transform

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	} // class Time

	public enum SystemLanguage { English, Japanese }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}
	} // class Application

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Report("log " + message);
		}
	} // class Debug

	public static class Resources
	{
		// A blank placeholder font named by the path.
		public static Object Load(string path)
		{
			// Any path gives a new Font in this stub; Unity returns null when no asset is found at
			// the path.
			return new Font { name = path };
		}
	} // class Resources
} // namespace UnityEngine
