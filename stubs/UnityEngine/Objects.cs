// Stand-in for the Unity engine (not the engine itself): scene objects, components and coroutines.
// Objects are real: active state, components, parent and root, position, scale, tags and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		public string name;
		public HideFlags hideFlags;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>Calls OnDestroy on the object's behaviours, then removes it and its children from the scene.</summary>
		public static void Destroy(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null || go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.SendMessage("OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			GameObject.all.Remove(go);
		}

		/// <summary>There is one scene and it is never unloaded, so every object already lives on.</summary>
		public static void DontDestroyOnLoad(Object o) { }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		/// <summary>Calls the method of that name, public or not, on every behaviour of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null) m.Invoke(c, null);
			}
		}

		/// <summary>Active objects carrying that tag, in the order they were made.</summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Transform parent { get; private set; }
		public Transform root { get { return parent == null ? this : parent.root; } }

		public void SetParent(Transform p)
		{
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
		}

		/// <summary>The rotation is only handed to the renderer, which draws nothing, so it is not kept.</summary>
		public void LookAt(Vector3 target, Vector3 worldUp) { }
	}

	public class Behaviour : Component { }

	/// <summary>A coroutine started by a behaviour; the start steps every running one once a frame.</summary>
	public class Coroutine
	{
		static readonly List<Coroutine> running = new List<Coroutine>();
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		public static int Count { get { return running.Count; } }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			if (c.Step()) running.Add(c);
			return c;
		}

		/// <summary>Moves each coroutine on by one step; one that waits for a WWW stays until its reply came.</summary>
		public static void StepAll()
		{
			foreach (Coroutine c in running.ToArray())
			{
				WWW www = c.routine.Current as WWW;
				if (www != null && !www.isDone) continue;
				if (!c.Step()) running.Remove(c);
			}
		}

		bool Step()
		{
			if (owner.destroyed) return false;
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e.ToString());
				return false;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now, the rest in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine); }
	}
}
