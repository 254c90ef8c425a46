// Stand-in for the Unity engine, not Unity's code: the frame loop, scene loads, plain 2D box
// physics, input set by the host for each frame, and the static services the scripts call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: the scene, the builder that fills it for a scene index, and one frame a call.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<int> builder;
		public static bool quit;
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static int pendingLevel = -1;
		static readonly HashSet<Component> started = new HashSet<Component>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		/// <summary>An object outside the scene: it runs nothing and Find does not see it.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>Every scene object goes, then the builder fills the scene for the index.</summary>
		public static void Load(int index)
		{
			objects.Clear();
			started.Clear();
			destroyed.Clear();
			touching.Clear();
			pendingLevel = -1;
			GUI.calls.Clear();
			Application.loadedLevel = index;
			builder(index);
		}

		public static void Frame()
		{
			for (List<Component> fresh = Fresh(); fresh.Count > 0; fresh = Fresh())
			{
				foreach (Component c in fresh)
				{
					started.Add(c);
					Send(c, "Start");
				}
			}
			if (Time.timeScale != 0)
			{
				SendAll("FixedUpdate");
				Step(0.02f);
			}
			SendAll("Update");
			GUI.calls.Clear();
			SendAll("OnGUI");
			foreach (GameObject o in destroyed)
				Remove(o);
			destroyed.Clear();
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		internal static void Awake(GameObject o)
		{
			foreach (Component c in o.components)
				Send(c, "Awake");
			foreach (Transform child in o.transform.children)
				Awake(child.gameObject);
		}

		/// <summary>Calls the script's lifecycle method of that name, private as it is, if it has one.</summary>
		internal static void Send(Component c, string method, params object[] args)
		{
			if (!(c is MonoBehaviour))
				return;
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static List<Component> Fresh()
		{
			List<Component> fresh = new List<Component>();
			foreach (GameObject o in objects)
				fresh.AddRange(o.components.FindAll(c => !started.Contains(c)));
			return fresh;
		}

		static void SendAll(string method)
		{
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (started.Contains(c))
						Send(c, method);
		}

		static void Remove(GameObject o)
		{
			objects.Remove(o);
			foreach (Transform child in o.transform.children)
				Remove(child.gameObject);
		}

		/// <summary>
		/// Gravity and motion for each body; a falling body whose box overlaps a solid box is set on
		/// top of it, and ground friction (0.4) slows its x velocity toward 0, after it has moved.
		/// Then OnTriggerEnter2D for each pair of a body's box and another that begin to
		/// overlap, one of them a trigger.
		/// </summary>
		static void Step(float dt)
		{
			List<Collider2D> boxes = new List<Collider2D>();
			foreach (GameObject o in objects)
				boxes.AddRange(o.components.FindAll(c => c is Collider2D).ConvertAll(c => (Collider2D)c));
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			foreach (GameObject o in objects.ToArray())
			{
				Rigidbody2D body = o.GetComponent<Rigidbody2D>();
				if (body == null)
					continue;
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				Vector3 p = o.transform.position;
				o.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
				Collider2D box = o.GetComponent<Collider2D>();
				if (box == null)
					continue;
				foreach (Collider2D other in boxes)
				{
					if (other.gameObject == o || !box.Overlaps(other))
						continue;
					if (!other.isTrigger && !box.isTrigger && body.velocity.y <= 0)
					{
						p = o.transform.position;
						o.transform.position = new Vector3(p.x, other.transform.position.y + (other.size.y + box.size.y) / 2, p.z);
						body.velocity.y = 0;
						body.velocity.x = Math.Sign(body.velocity.x) * Math.Max(Math.Abs(body.velocity.x) - 0.4f * 9.81f * body.gravityScale * dt, 0);
					}
					else if ((other.isTrigger || box.isTrigger) && !now.Contains(Tuple.Create(other, box)))
						now.Add(Tuple.Create(box, other));
				}
			}
			foreach (Tuple<Collider2D, Collider2D> pair in now)
			{
				if (touching.Contains(pair) || touching.Contains(Tuple.Create(pair.Item2, pair.Item1)))
					continue;
				foreach (Component c in pair.Item1.gameObject.components.ToArray())
					Send(c, "OnTriggerEnter2D", pair.Item2);
				foreach (Component c in pair.Item2.gameObject.components.ToArray())
					Send(c, "OnTriggerEnter2D", pair.Item1);
			}
			touching = now;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public enum KeyCode
	{
		Escape, W, A, D, UpArrow, DownArrow, LeftArrow, RightArrow
	}

	/// <summary>Set by the host before each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static Vector2 guiPoint;
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> before = new HashSet<KeyCode>();
		static bool pointer;
		static bool press;

		/// <summary>The keys held and the pointer held at a GUI point (y down), if it is; press begins a press.</summary>
		public static void Set(Vector2? touch, bool begin, params KeyCode[] keys)
		{
			before = held;
			held = new HashSet<KeyCode>(keys);
			pointer = touch.HasValue;
			press = pointer && begin;
			if (pointer)
			{
				guiPoint = touch.Value;
				mousePosition = new Vector3(guiPoint.x, Screen.height - guiPoint.y, 0);
			}
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !before.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !held.Contains(key) && before.Contains(key);
		}

		/// <summary>The "Horizontal" axis: +1 while D or RightArrow is held, -1 while A or LeftArrow.</summary>
		public static float GetAxis(string axisName)
		{
			return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
		}

		public static bool GetMouseButton(int button)
		{
			return pointer;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return press;
		}
	}

	public struct RaycastHit2D
	{
		public Transform transform;
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the collider whose box holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject o in Engine.objects)
			{
				Collider2D box = o.GetComponent<Collider2D>();
				if (box != null && box.Contains(origin))
				{
					hit.transform = o.transform;
					break;
				}
			}
			return hit;
		}
	}
}
