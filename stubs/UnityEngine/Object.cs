// Part of the plain stand-in for the Unity engine: objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) PlayerLoop.destroyQueue.Add((obj, Time.time + t));
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.keep = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
				copy.components.Add(c.CopyTo(copy));
			foreach (Component c in copy.components) PlayerLoop.Added(c);
			return copy;
		}
		internal virtual void DestroyNow() { destroyed = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, keep;
		public string tag = "Untagged";
		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			components.Add(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			transform.gameObject = this;
			PlayerLoop.scene.Add(this);
			foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			PlayerLoop.Added(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string name) => PlayerLoop.Active().FirstOrDefault(g => g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => PlayerLoop.Active().FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => PlayerLoop.Active().Where(g => g.tag == tag).ToArray();

		internal override void DestroyNow()
		{
			foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyNow();
			transform.SetParent(null);
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			PlayerLoop.scene.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		internal Component CopyTo(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			c.awoken = c.started = false;
			return c;
		}
		internal override void DestroyNow()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);
		public void StartCoroutine(System.Collections.IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);
	}

	public class Transform : Component
	{
		Vector3 local;
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Vector3 position
		{
			get => parent == null ? local : parent.position + local;
			set => local = parent == null ? value : value - parent.position;
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
		}
		public void Translate(Vector3 translation) { position += translation; }
		public void Translate(Vector3 translation, Transform relativeTo) { position += translation; }
		public void Rotate(float x, float y, float z) { rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(x, y, z)); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta, anchoredPosition, anchorMin, anchorMax;
	}
}
