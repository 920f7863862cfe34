// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): only what the game's scripts call, plain but working. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable 660, 661
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in the engine, a destroyed object compares equal to null.
		static bool Alive(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }
		public static implicit operator bool(Object obj) { return Alive(obj); }
		public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Destruction happens at once in this stub: the object is marked destroyed and compares
		/// equal to null right away. Unity instead defers Destroy until after the current frame's
		/// update.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if(obj) obj.Kill();
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		// Clones the whole hierarchy; fields that point inside the source point at the clone's parts.
		public static GameObject Instantiate(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = Clone(original, map);
			foreach(Component copy in map.Values.OfType<Component>())
				for(Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
					foreach(var field in t.GetFields(EngineHost.Members | System.Reflection.BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(copy);
						if(value != null && map.TryGetValue(value, out object part))
							field.SetValue(copy, part);
					}
			root.SetActive(original.activeSelf);
			return root;
		}

		static GameObject Clone(GameObject source, Dictionary<object, object> map)
		{
			// Every clone, the root included, keeps the source's name in this stub. Unity names
			// the instantiated root with "(Clone)" appended.
			GameObject go = new GameObject(source.name);
			go.activeSelf = false;
			go.tag = source.tag;
			go.transform.position = source.transform.position;
			go.transform.eulerAngles = source.transform.eulerAngles;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach(Component c in source.components.Where(c => !(c is Transform)))
			{
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach(Transform child in source.transform.children)
			{
				GameObject part = Clone(child.gameObject, map);
				part.activeSelf = child.gameObject.activeSelf;
				part.transform.parent = go.transform;
			}
			return go;
		}
	}
#pragma warning restore 660, 661

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			// Only a plain name is matched in this stub. Unity's Find also accepts a path with "/"
			// and walks the hierarchy along it.
			return all.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(activeInHierarchy)
				EngineHost.Enable(new[] { component }.OfType<MonoBehaviour>());
			return component;
		}

		// Components of objects that become active in the hierarchy get Awake (once) and OnEnable.
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if(!was && activeInHierarchy)
				EngineHost.Enable(GetComponentsInChildren<MonoBehaviour>());
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			if(!activeInHierarchy) return new Component[0];
			return components.Where(type.IsInstanceOfType)
				.Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren(type))).ToArray();
		}

		// Calls the method by name on each component that has it, with the value when it takes one.
		public void SendMessage(string methodName, object value = null)
		{
			if(!activeInHierarchy) return;
			foreach(Component c in components.ToArray())
				EngineHost.Call(c, methodName, value);
		}

		internal override void Kill()
		{
			base.Kill();
			all.Remove(this);
			transform.parent = null;
			foreach(Component c in components)
				c.destroyed = true;
			foreach(Transform child in transform.children.ToArray())
				child.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}

		internal override void Kill()
		{
			base.Kill();
			gameObject.components.Remove(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		/// <summary>
		/// Position and rotation are plain stored values in this stub, so moving or reparenting a
		/// parent never moves its children. In Unity they are world-space values derived through
		/// the parent chain.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if(!ReferenceEquals(value, null)) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Vector3 forward { get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z) * Vector3.forward; } }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-(float)Math.Atan2(d.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// Runs the routine up to its first yield now, and on from there each frame.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return new Coroutine(this, routine);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}
}
