// Stand-in for Unity's UnityEngine.Object and GameObject (Unity can't be had here).
// A destroyed object compares equal to null, as in Unity; the world itself lives in Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool Alive { get { return !destroyed; } }

		static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && o.Alive; }

		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = IsAlive(a), aliveB = IsAlive(b);
			return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return IsAlive(o); }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject original is cloned, and the rotation is ignored. For a component
			// original the cast yields null, unlike Unity, which clones the component's object and
			// returns the copied component.
			return Engine.Clone(original as GameObject, position) as T;
		}

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			// Only a GameObject is queued; destroying a component does nothing here, whereas Unity
			// removes that component.
			if (go) Engine.destroyQueue.Add(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.Root.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.objects)
				if (go.Live)
					foreach (Component c in go.components)
						if (c is T found) return found;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, prefab, kept;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (ReferenceEquals(transform.parentTransform, null) || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		internal GameObject Root
		{
			get { return ReferenceEquals(transform.parentTransform, null) ? this : transform.parentTransform.gameObject.Root; }
		}

		// A scene object: alive and not part of a prefab.
		internal bool InScene { get { return !destroyed && !Root.prefab; } }

		// An active scene object: found, updated and sent messages.
		internal bool Live { get { return InScene && activeInHierarchy; } }

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject go in child.gameObject.Hierarchy())
					yield return go;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Engine.building && InScene)
				Engine.Activated(this, value);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour && !Engine.building && Live)
				Engine.Awaken(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			// Inactive children are searched too, while Unity's GetComponentInChildren skips them
			// by default.
			foreach (GameObject go in Hierarchy())
			{
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList())
				Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.Live);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => go.tag == tag && go.Live).ToArray();
		}
	}
}
