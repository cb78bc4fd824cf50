// Stand-in for Unity's UnityEngine (not the engine): objects, components and scripts, with just
// the members the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = source.Clone(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			if (original is Component)
				return copy.components[source.components.IndexOf((Component)original)];
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Player.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			Player.kept.Add(go.transform.root.gameObject);
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();
		// The asset a placeholder was loaded from (Resources.Load); clones keep it.
		public string assetPath;

		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene)
				Player.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only a flag changes: Unity would also call OnEnable or OnDisable on the object's
		/// scripts, which this stub never does.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		// A plain name searches every active object; "a/b" is a path from a root.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject go in Player.objects) {
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1])
					continue;
				if (parts.Length == 1)
					return go;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i > 0 && t.parent != null && t.parent.name == parts[i - 1]) {
					t = t.parent;
					i--;
				}
				if (i == 0 && t.parent == null)
					return go;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity calls Awake on an added script at once when its object is active; this stub
			// leaves Awake and Start to the next Player.Frame.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the method, private too, on each script of the object, with the value, or with no
		// argument where the method takes none.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored: Unity reports an error when RequireReceiver finds
			// no method, while here an object with no such method is passed over silently.
			foreach (Component c in components.ToArray()) {
				if (!(c is MonoBehaviour))
					continue;
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null)
					continue;
				object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
				Player.Call(c, m, args);
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copy.assetPath = assetPath;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
				if (!(c is Transform))
					copy.components.Add(c.Clone(copy));
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Clone(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }

		internal override Component Clone(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.Clone(owner);
			c.awoken = c.started = false;
			return c;
		}
	}

	// Positions add up along the parents; rotation and scale are not passed on to children.
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		Quaternion rotation;

		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Kept in [0,360) per axis, so -90 reads back as 270.
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation.eulerAngles = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
	}
}
