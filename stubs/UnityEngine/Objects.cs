// Stand-in for the Unity engine, not Unity's code: the objects, components and prefabs that the
// game scripts, the touch-control stand-in and the example use, doing that work plainly.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// A live copy in the scene of the original's object, its components (field values copied)
		/// and children, returned as the original's type.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(source, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake(copy);
			if (original is GameObject)
				return copy;
			return copy.components[source.components.IndexOf((Component)original)];
		}

		static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			for (int i = 1; i < source.components.Count; i++)
			{
				Component clone = (Component)source.components[i].MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null)
				copy.transform.parent = parent;
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			// Unity's Destroy also takes a component and removes just that component; this stub
			// casts to GameObject, so a component throws InvalidCastException.
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool inScene;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			this.inScene = inScene;
			if (inScene)
				Engine.objects.Add(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (inScene)
				Engine.Send(c, "Awake");
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.Find(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>Itself first, then its children.</summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				found = found ?? child.GetComponentInChildren<T>();
			return found;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>A child keeps its offset from its parent when the parent moves.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			// Unity's world position also applies the parent's rotation and scale; this stub adds
			// only the parent's position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform = value;
				// Unity takes null to detach a child; here null throws NullReferenceException, and
				// a former parent keeps the child in its children list.
				value.children.Add(this);
				position = world;
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
	}

	/// <summary>A box of size centred on its object.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}

		internal bool Contains(Vector2 point)
		{
			Vector3 a = transform.position;
			return Math.Abs(point.x - a.x) <= size.x / 2 && Math.Abs(point.y - a.y) <= size.y / 2;
		}
	}

	/// <summary>Keeps the parameters that the scripts set, for a look.</summary>
	public class Animator : Component
	{
		public Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetTrigger(string name)
		{
			parameters[name] = 1f;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>An orthographic camera centred on its position.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// With no object tagged MainCamera this throws NullReferenceException, where Unity's
		/// Camera.main gives null.
		/// </summary>
		public static Camera main { get { return GameObject.FindWithTag("MainCamera").GetComponent<Camera>(); } }

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (point.x - Screen.width / 2f) * unit, centre.y + (point.y - Screen.height / 2f) * unit, centre.z + point.z);
		}
	}

	/// <summary>Blank: a name only.</summary>
	public class Texture2D : Object
	{
	}

	/// <summary>Blank: a name only.</summary>
	public class Sprite : Object
	{
	}
}
