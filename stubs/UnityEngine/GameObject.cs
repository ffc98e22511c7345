// Stand-in for the Unity engine: GameObject with name, tag, layer, active state, components, Find and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool m_active = true;
		internal bool inScene;
		internal bool keepOnLoad;
		readonly Transform m_transform;

		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag
		/// has not been defined in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object", true) { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool scene)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.go = this;
			components.Add(m_transform);
			inScene = scene;
			if (scene) EngineLoop.sceneObjects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_transform; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy
		{
			get { return m_active && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
		}
		internal bool running { get { return inScene && !destroyed && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			bool was = running;
			m_active = value;
			if (running != was) EngineLoop.Activated(this, !was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return m_transform;
			// Only the first type each attribute names is added here, while Unity's
			// RequireComponent can name up to three types and adds each one that is missing.
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b && inScene)
			{
				EngineLoop.behaviours.Add(b);
				if (running) EngineLoop.Wake(b);
			}
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (Alive(c) && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Collect<T>(false, true); }
		public T GetComponentInChildren<T>() { T[] all = Collect<T>(true, false); return all.Length > 0 ? all[0] : default(T); }
		public T[] GetComponentsInChildren<T>() { return Collect<T>(true, false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive); }

		T[] Collect<T>(bool children, bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, found, children, includeInactive);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found, bool children, bool includeInactive)
		{
			if (includeInactive || go.activeInHierarchy)
				foreach (Component c in go.components) if (Alive(c) && c is T t) found.Add(t);
			if (children) foreach (Transform ch in go.m_transform.children) Collect(ch.gameObject, found, true, includeInactive);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SendMessage(string methodName, object value)
		{
			if (!EngineLoop.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in EngineLoop.SceneObjects())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.m_parent;
					if (t == null || t.name != parts[i]) break;
				}
				if (i < 0 && (!rooted || t.m_parent == null)) return go;
			}
			return null;
		}
	}
}
