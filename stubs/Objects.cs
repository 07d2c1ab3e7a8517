// Stand-in for Unity's object model (UnityEngine): objects, game objects, components, behaviours and transforms.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyedSelf;
		internal virtual bool destroyed { get { return destroyedSelf; } }
		public virtual string name { get; set; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }

		// The components of type T on the objects in the scene, in the order the objects were made.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject o in GameObject.InScene())
			{
				foreach (Component c in o.components) if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}

		// Carried out at the end of the frame.
		public static void Destroy(Object obj) { if (!Dead(obj)) EngineLoop.pendingDestroy.Add(obj); }

		// Objects of the main scene are never unloaded here: scenes are only loaded additively.
		public static void DontDestroyOnLoad(Object target) { }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					// Every instance field is copied, private ones included; Unity copies only
					// serialized fields and leaves the rest at their initial values.
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
					}
				}
				if (pair.Value is MonoBehaviour behaviour) behaviour.started = false;
			}
			foreach (Object o in map.Values)
			{
				if (o is MonoBehaviour behaviour && clone.inScene) EngineLoop.Send(behaviour, "Awake");
			}
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.scene = "";
			// The layer is not copied, so a clone lands on layer 0; Unity's clone keeps the
			// original's layer.
			copy.tag = source.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var added = (Component)Activator.CreateInstance(c.GetType());
				added.gameObject = copy;
				copy.components.Add(added);
				map[c] = added;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is taken as a tag; Unity throws when a tag is set that the project doesn't
		/// define.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		// The scene that built it ("" for the main scene), and whether it is a prefab held outside the scene.
		public string scene;
		public bool isPrefab;

		public GameObject(string name, params Type[] componentTypes)
		{
			this.name = name;
			scene = SceneManagement.SceneManager.building ?? "";
			transform = Array.IndexOf(componentTypes, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineLoop.objects.Add(this);
			foreach (Type t in componentTypes)
			{
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
			}
		}

		internal bool inScene
		{
			get
			{
				Transform t = transform;
				while (t.parent != null) t = t.parent;
				return !destroyed && !t.gameObject.isPrefab;
			}
		}

		public Component AddComponent(Type type)
		{
			var added = (Component)Activator.CreateInstance(type);
			added.gameObject = this;
			components.Add(added);
			if (added is MonoBehaviour && inScene) EngineLoop.Send((MonoBehaviour)added, "Awake");
			return added;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T found && !c.destroyedSelf) return found;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		internal static IEnumerable<GameObject> InScene()
		{
			foreach (GameObject o in EngineLoop.objects.ToArray())
			{
				if (o.inScene) yield return o;
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject o in InScene()) if (o.tag == tag) return o;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject o in InScene()) if (o.tag == tag) found.Add(o);
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			// Matches whole names only; Unity also reads a name containing '/' as a path through
			// the hierarchy.
			foreach (GameObject o in InScene()) if (o.name == name) return o;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool destroyed { get { return destroyedSelf || gameObject.destroyed; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		/// <summary>
		/// Only a getter is overridden, so setting a component's name stores it where nothing reads
		/// it; in Unity it renames the game object.
		/// </summary>
		public override string name { get { return gameObject.name; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			// Local position, rotation and scale are kept, so the world placement changes with the
			// parent; Unity's parent setter keeps the world placement and changes the local values
			// instead.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}
	}

	public class RectTransform : Transform { }
}
