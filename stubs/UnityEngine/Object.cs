// Stand-in for the Unity engine: objects, components and the scene they live in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool alive => !destroyed;

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.alive; }
		public static bool operator ==(Object a, Object b) { bool la = a, lb = b; return la && lb ? ReferenceEquals(a, b) : la == lb; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destruction happens at once here, while Unity delays it to the end of the frame. A
		/// destroyed component leaves its object's list but still compares non-null while that
		/// object lives, unlike Unity, where it turns null.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject g && g) g.Destroy();
			else if (obj is Component c) c.gameObject.components.Remove(c);
		}

		// Copies the object, its children and components; fields that referred inside the original point at the copies.
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject is accepted here: passing a component makes this cast throw,
			// whereas Unity copies the component together with its object.
			var copy = ((GameObject)original).Copy(null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var inside)) f.SetValue(c, inside);
			if (copy.activeSelf) Engine.Activated(copy, true);
			return copy;
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		// Host-facing: every object of the scene, in the order they were made.
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activated(this, !was);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		internal IEnumerable<T> All<T>() { return components.OfType<T>().ToArray(); }

		// Calls the method on every component that has it; nothing is sent to an inactive object.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in All<Component>())
				{
					var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (m == null) continue;
					received = true;
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
				}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		internal void Destroy()
		{
			if (activeInHierarchy) Engine.Activated(this, false);
			foreach (var g in Tree().ToList()) { g.destroyed = true; scene.Remove(g); }
			transform.parent = null;
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(name) { tag = tag, layer = layer, active = active };
			map[this] = g;
			map[transform] = g.transform;
			g.transform.position = transform.position;
			g.transform.rotation = transform.rotation;
			g.transform.parent = parent;
			foreach (var c in components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.Clone();
				k.gameObject = g;
				if (k is MonoBehaviour m) m.awoken = m.started = false;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (var child in transform.children) child.gameObject.Copy(g.transform, map);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool alive => gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Engine.Call(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 at;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// This is a field here, so tests can assign rotation.eulerAngles in place; in Unity
		/// rotation is a property that returns a copy, and that assignment does not compile.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		// Children move with their parent (translation only).
		public Vector3 position
		{
			get { return at; }
			set { var move = value - at; at = value; foreach (var c in children) c.position += move; }
		}

		public Transform parent
		{
			get { return up; }
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}

		// Rotations here are about one axis at a time, as in a 2D game, so Euler angles add up.
		public void Rotate(Vector3 axis, float angle) { rotation.eulerAngles = rotation.eulerAngles + axis * angle; }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
