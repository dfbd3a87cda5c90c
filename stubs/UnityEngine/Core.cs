// Stand-in for UnityEngine's object model (a plain engine, no renderer, no native code): Object,
// GameObject, Component, Behaviour, MonoBehaviour and Transform, with messages found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { Component c = this as Component; return c != null ? c.gameObject.objectName : objectName; }
			set { Component c = this as Component; if (c != null) c.gameObject.objectName = value; else objectName = value; }
		}

		/// <summary>
		/// Unity gives every object its own instance ID, but a runtime hash code used here can be
		/// shared by two objects.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return GetInstanceID(); }
		/// <summary>
		/// Unity's ToString gives the name followed by the type in parentheses; here it is the name
		/// alone.
		/// </summary>
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation); }

		/// <summary>Deferred to the end of the frame, or t scaled seconds later.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if ((object)obj != null) Engine.ScheduleDestroy(obj, t);
		}

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.CompareTag(t); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
		public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }
		public Renderer renderer { get { return go.renderer; } }
		public GUIText guiText { get { return go.guiText; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set { if (enabledFlag == value) return; enabledFlag = value; Engine.Refresh(go); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started, onEnabledSent;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvokes(this); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.AddCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, 0);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Engine.AddCoroutine(this, (IEnumerator)m.Invoke(this, null));
		}
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool isPrefab;
		readonly Transform tr;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			objectName = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy { get { return activeFlag && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
		/// <summary>In the scene: not destroyed and not part of a prefab.</summary>
		internal bool InScene { get { return !destroyed && !tr.root.gameObject.isPrefab; } }
		internal bool Live { get { return InScene && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			activeFlag = value;
			Engine.Refresh(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = Messages.FindType(className);
			if (t == null) { Debug.LogError("AddComponent: no script named '" + className + "'"); return null; }
			return AddComponent(t);
		}
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			Engine.Refresh(this);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (!c.destroyed && c is T) return (T)(object)c;
			return default(T);
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, List<T> list)
		{
			if (!g.activeInHierarchy) return;
			list.AddRange(g.GetComponents<T>());
			foreach (Transform child in g.tr.children) Collect(child.gameObject, list);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>Calls the method on every MonoBehaviour of this object (what NGUI does on a click).</summary>
		public void SendMessage(string methodName, object value = null) { SendInternal(methodName, value); }

		/// <summary>
		/// A message that no component has is dropped silently here, while Unity's SendMessage,
		/// which requires a receiver by default, logs an error.
		/// </summary>
		internal void SendInternal(string method, object arg)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) Messages.Send(mb, method, arg);
			}
		}

		/// <summary>Active scene objects only.</summary>
		public static GameObject Find(string name)
		{
			// Only an exact name matches here; Unity's Find also takes a path with slashes, such
			// as Parent/Child.
			foreach (GameObject g in Engine.objects) if (g.objectName == name && g.Live) return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag that no live object carries gives null here, while Unity throws when the tag
			// is not defined in its tag list.
			foreach (GameObject g in Engine.objects) if (g.tag == tag && g.Live) return g;
			return null;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 lossyScale
		{
			get
			{
				if (parentTr == null) return localScale;
				Vector3 p = parentTr.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		/// <summary>The parent's position plus the parent's scale times the local position; rotation is not applied.</summary>
		public Vector3 position
		{
			get
			{
				if (parentTr == null) return localPosition;
				Vector3 p = parentTr.position, s = parentTr.lossyScale;
				return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
			}
			set { localPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
			set
			{
				if (parentTr == null) { localRotation = value; return; }
				Quaternion p = parentTr.rotation;
				localRotation = new Quaternion(-p.x, -p.y, -p.z, p.w) * value;
			}
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTr; }
			// Only the world position is kept here; Unity's parent setter keeps the world rotation
			// and scale as well.
			set
			{
				Vector3 world = position;
				if (parentTr != null) parentTr.children.Remove(this);
				parentTr = value;
				if (value != null) value.children.Add(this);
				position = world;
				Engine.Refresh(gameObject);
			}
		}

		internal void SetParentRaw(Transform p) { parentTr = p; p.children.Add(this); }

		public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Rotation is ignored here, as it is in position, while Unity's InverseTransformPoint also
		/// undoes the rotation.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 world)
		{
			Vector3 p = position, s = lossyScale;
			return new Vector3(Div(world.x - p.x, s.x), Div(world.y - p.y, s.y), Div(world.z - p.z, s.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
	}

	/// <summary>Finds message methods by name, on the class and its bases, private ones too.</summary>
	internal static class Messages
	{
		static readonly Dictionary<string, MethodInfo> cache = new Dictionary<string, MethodInfo>();
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>The overload that takes `arity` parameters (0 or 1).</summary>
		internal static MethodInfo Find(Type type, string name, int arity)
		{
			string key = type.FullName + ":" + name + ":" + arity;
			MethodInfo m;
			if (cache.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(Flags))
					if (candidate.Name == name && candidate.GetParameters().Length == arity && !candidate.IsGenericMethod) { m = candidate; break; }
			cache[key] = m;
			return m;
		}

		internal static bool Has(MonoBehaviour mb, string name) { return Find(mb.GetType(), name, 0) != null; }

		/// <summary>An exception thrown by the message is logged with its type and message, and the game goes on.</summary>
		internal static void Send(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = arg != null ? Find(mb.GetType(), name, 1) ?? Find(mb.GetType(), name, 0) : Find(mb.GetType(), name, 0);
			if (m == null) return;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null);
				IEnumerator routine = result as IEnumerator;
				if (routine != null) Engine.AddCoroutine(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + mb.GetType().Name + "." + name + ")");
			}
			catch (ArgumentException e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + "." + name + ")");
			}
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException) { continue; }
				foreach (Type t in types) if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}
	}

	/// <summary>
	/// Instantiate: copies the hierarchy (name + "(Clone)" on the root, tag, layer, active flag,
	/// transforms, every component). A project component gets its public and [SerializeField] fields
	/// copied; a stand-in component copies all its fields but [NonSerialized] ones. References into
	/// the copied hierarchy are pointed at the copies.
	/// </summary>
	internal static class Cloner
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject;
			Component comp = original as Component;
			if (source == null && comp == null) return original.ShallowCopy();
			if (source == null) source = comp.gameObject;

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Engine.suppress++;
			GameObject copy;
			try
			{
				copy = CopyObject(source, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
				copy.objectName = source.objectName + "(Clone)";
				// A prefab whose root is inactive gives an active copy here, while Unity gives an
				// instance that is as inactive as its prefab.
				if (source.isPrefab) copy.activeFlag = true;
				if (position.HasValue) copy.transform.localPosition = position.Value;
				else copy.transform.localPosition = source.transform.position;
				if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
			}
			finally { Engine.suppress--; }
			Engine.Refresh(copy);
			return comp == null ? (Object)copy : map[comp];
		}

		static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.objectName);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeFlag = source.activeFlag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
				CopyObject(child.gameObject, map).transform.SetParentRaw(copy.transform);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Behaviour b = from as Behaviour;
			if (b != null) ((Behaviour)to).enabledFlag = b.enabledFlag;
			bool standIn = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Flags))
				{
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
					if (!standIn && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					// A List or an array is copied with its object references remapped, but any
					// other reference value, such as a Dictionary or a plain class, is shared with
					// the original here; Unity's serializer gives a [Serializable] class its own
					// deep copy and leaves a Dictionary at the new instance's initial value.
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if ((object)o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				if (!array.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
