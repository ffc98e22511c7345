// Stand-in for the Unity engine: Object, the base of every engine object (== null after Destroy, Instantiate copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		int id;
		string m_name;
		internal bool destroyed;

		public virtual string name { get { return m_name ?? ""; } set { m_name = value; } }

		public int GetInstanceID() { if (id == 0) id = ++nextId; return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !Alive(a), bn = !Alive(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && !Alive(this); }
		public override int GetHashCode() { return GetInstanceID(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (Alive(obj)) EngineLoop.QueueDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component c ? c.gameObject : null);
			if (Alive(go)) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, false, Vector3.zero, Quaternion.identity); }

		public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineLoop.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (Alive(c) && type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component oc ? oc.gameObject : null);
			if (src == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.id = 0;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> made = new List<Component>();
			GameObject root = CopyTree(src, null, map, made);
			root.name = src.name + "(Clone)";
			if (place) { root.transform.position = position; root.transform.rotation = rotation; }
			foreach (Component c in made) Remap(c, map);
			foreach (Component c in made) if (c is MonoBehaviour b) EngineLoop.behaviours.Add(b);
			if (root.running) EngineLoop.Activated(root, true);
			return original is Component ? map[original] : root;
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			GameObject d = new GameObject(s.name, true);
			d.m_active = s.m_active; d.tag = s.tag; d.layer = s.layer;
			map[s] = d; map[s.transform] = d.transform;
			Transform st = s.transform, dt = d.transform;
			dt.m_localPosition = st.m_localPosition; dt.m_localRotation = st.m_localRotation; dt.m_localScale = st.m_localScale;
			if (parent != null) { dt.m_parent = parent; parent.children.Add(dt); }
			foreach (Component c in s.components)
			{
				if (c is Transform || !Alive(c)) continue;
				// Every field is copied here, including private fields that are not serialized,
				// whereas Unity's Instantiate copies only serialized fields and leaves the others
				// at their initial values.
				Component n = (Component)c.MemberwiseClone();
				n.id = 0; n.go = d;
				if (n is MonoBehaviour nb) { nb.awoken = false; nb.started = false; }
				d.components.Add(n); map[c] = n; made.Add(n);
			}
			foreach (Transform child in st.children.ToArray()) CopyTree(child.gameObject, dt, map, made);
			return d;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			Type t = c.GetType();
			if (!fieldCache.TryGetValue(t, out FieldInfo[] fields))
			{
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
					list.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				fieldCache[t] = fields = list.ToArray();
			}
			// A field that holds an instance of any other class stays shared between the original
			// and the copy here, whereas Unity gives the copy its own instance of a serializable
			// class field.
			foreach (FieldInfo f in fields)
			{
				object v = f.GetValue(c);
				if (v is Object o) { if (map.TryGetValue(o, out Object m)) f.SetValue(c, m); }
				else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
				{
					Array copy = (Array)arr.Clone();
					for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
					f.SetValue(c, copy);
				}
				else if (v is Array data) f.SetValue(c, data.Clone());
				else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
				{
					// Each copy gets its own list, as the engine copies serialized lists.
					IList copy = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
					f.SetValue(c, copy);
				}
			}
		}
	}
}
