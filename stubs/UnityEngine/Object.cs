// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and ScriptableObject. A scene graph of GameObjects with components, parents and
// children; the MonoBehaviour messages are sent by EngineLoop (EngineLoop.cs). No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public partial class Object
	{
		private static int lastId;
		[NonSerialized] private int instanceId = System.Threading.Interlocked.Increment(ref lastId);
		[NonSerialized] internal bool destroyed;
		private string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if ((object)obj != null) EngineLoop.ScheduleDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (obj != null) obj.DestroyNow(); }
		/// <summary>
		/// Does nothing in this stub, whereas Unity moves the object so that it survives the next
		/// scene load.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>Marks the object dead; GameObjects and components also run their OnDestroy messages.</summary>
		internal virtual void DestroyNow() { destroyed = true; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate(original, null, false); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate(original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T clone = (T)Instantiate(original, null, false);
			Transform t = clone is GameObject ? (clone as GameObject).transform : (clone as Component).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}
		public static Object Instantiate(Object original) { return Instantiate(original, null, false); }
		private static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject) return SceneCloner.Clone((GameObject)original, parent, worldPositionStays);
			if (original is Component)
			{
				Component c = (Component)original;
				GameObject go = SceneCloner.Clone(c.gameObject, parent, worldPositionStays);
				return go.components[c.gameObject.components.IndexOf(c)];
			}
			// The copy is a MemberwiseClone, so fields that refer to arrays, lists or other
			// reference types share those instances with the original. Unity instead deserializes
			// a separate copy of each serialized field, so for a ScriptableObject, a change to
			// such a list on the clone here also shows on the original.
			Object copy = (Object)original.MemberwiseClone();
			copy.instanceId = System.Threading.Interlocked.Increment(ref lastId);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public partial class GameObject : Object
	{
		/// <summary>Every live GameObject that belongs to the running scene (assets loaded from bundles do not).</summary>
		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private Transform trans;
		private bool selfActive = true;
		internal bool inScene;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			trans = new Transform();
			trans.Attach(this);
			components.Add(trans);
			if (inScene) sceneObjects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return trans; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return inScene && !destroyed && selfActive && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); } }
		internal void SetActiveSilently(bool value) { selfActive = value; }

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			List<Behaviour> before = EngineLoop.ActiveBehaviours(this);
			selfActive = value;
			EngineLoop.ActivationChanged(this, before);
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (!go.activeInHierarchy || go.name != parts[0]) continue;
				if (name.Contains("/") && go.transform.parent != null) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type need in new[] { req.m_Type0, req.m_Type1 })
					if (need != null && GetComponent(need) == null) AddComponent(need);
			}
			if (type == typeof(Transform)) return trans;
			if (type == typeof(RectTransform))
			{
				if (trans is RectTransform) return trans;
				RectTransform rt = new RectTransform();
				rt.Attach(this);
				rt.TakeOver(trans);
				components[components.IndexOf(trans)] = rt;
				trans = rt;
				return rt;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			EngineLoop.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { foreach (Component c in components) if (c is T && !c.destroyed) return (T)(object)c; return default(T); }
		public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
		public Component GetComponent(string type) { foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c; return null; }
		public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in components) if (c is T && !c.destroyed) l.Add((T)(object)c); return l.ToArray(); }
		public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> l = new List<T>();
			CollectInChildren(this, includeInactive, l);
			return l.ToArray();
		}
		private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> l)
		{
			if (!includeInactive && !go.activeInHierarchy && go.inScene) return;
			if (!includeInactive && !go.activeSelf) return;
			l.AddRange(go.GetComponents<T>());
			for (int i = 0; i < go.trans.childCount; i++) CollectInChildren(go.trans.GetChild(i).gameObject, includeInactive, l);
		}

		/// <summary>Calls the named method on every component of this object that has it.</summary>
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = EngineLoop.FindMethod(c.GetType(), methodName, value == null ? 0 : 1);
				if (m == null) continue;
				found = true;
				EngineLoop.Invoke(c, m, value == null ? null : new[] { value });
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			for (int i = trans.childCount - 1; i >= 0; i--) trans.GetChild(i).gameObject.DestroyNow();
			List<Behaviour> before = EngineLoop.ActiveBehaviours(this);
			destroyed = true;
			EngineLoop.ActivationChanged(this, before);
			foreach (Component c in components.ToArray()) c.DestroyNow();
			if (trans.parent != null) trans.parent.RemoveChild(trans);
			sceneObjects.Remove(this);
		}
	}

	public partial class Component : Object
	{
		[NonSerialized] private GameObject owner;
		internal void Attach(GameObject go) { owner = go; }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }
		public override string name { get { return owner == null ? base.name : owner.name; } set { if (owner != null) owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public void GetComponents<T>(List<T> results) { owner.GetComponents(results); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return owner.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(methodName, value, options); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			// A Transform is left alone while its GameObject still lives, and nothing is logged;
			// Unity logs an error saying the Transform can't be destroyed and that Destroy should
			// be called on the GameObject instead.
			if (this is Transform && owner != null && !owner.destroyed) return;
			Behaviour b = this as Behaviour;
			bool wasActive = b != null && b.isActiveAndEnabled;
			destroyed = true;
			if (owner != null) owner.components.Remove(this);
			EngineLoop.ComponentDestroyed(this, wasActive);
		}
	}

	public partial class Behaviour : Component
	{
		private bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				bool before = isActiveAndEnabled;
				isEnabled = value;
				EngineLoop.EnabledChanged(this, before);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public partial class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return EngineLoop.StartCoroutine(this, routine);
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in coroutines.ToArray()) if (c.Runs(routine)) c.Stop();
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }
		public static void print(object message) { Debug.Log(message); }
	}

	public partial class ScriptableObject : Object
	{
		/// <summary>
		/// Activator.CreateInstance&lt;T&gt; needs a parameterless constructor and sends no
		/// message, whereas Unity's CreateInstance sends Awake and OnEnable to the new instance.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject { return Activator.CreateInstance<T>(); }
	}

	/// <summary>Deep copy of a GameObject tree as Instantiate makes it: serialized fields are copied and
	/// references into the copied tree are pointed at the copies.</summary>
	internal static class SceneCloner
	{
		internal static GameObject Clone(GameObject original, Transform parent, bool worldPositionStays)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(original, null, map);
			root.name = original.name + "(Clone)";
			if (parent != null)
			{
				Vector3 pos = root.transform.localPosition, scale = root.transform.localScale;
				Quaternion rot = root.transform.localRotation;
				parent.AddChild(root.transform);
				if (worldPositionStays) { root.transform.position = pos; root.transform.rotation = rot; }
				else if (!(root.transform is RectTransform)) { root.transform.localPosition = pos; root.transform.localRotation = rot; root.transform.localScale = scale; }
			}
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			if (root.inScene)
			{
				List<Behaviour> none = new List<Behaviour>();
				EngineLoop.ActivationChanged(root, none);
			}
			return root;
		}

		private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.layer = src.layer;
			map[src] = go;
			if (src.transform is RectTransform) go.AddComponent<RectTransform>();
			go.transform.CopyFrom(src.transform);
			map[src.transform] = go.transform;
			go.SetActiveSilently(src.activeSelf);
			if (parent != null) parent.AddChild(go.transform);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(go);
				go.components.Add(copy);
				map[c] = copy;
			}
			for (int i = 0; i < src.transform.childCount; i++) CloneTree(src.transform.GetChild(i).gameObject, go.transform, map);
			go.inScene = true;
			GameObject.sceneObjects.Add(go);
			return go;
		}

		private static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly && !engine) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute(typeof(SerializeField)) == null) continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !engine) continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (value is Array)
			{
				Array a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in (IList)value) l.Add(Remap(e, map));
				return l;
			}
			if (value != null && !(value is string) && value.GetType().IsClass && value.GetType().IsSerializable && !(value is Delegate))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				for (Type t = value.GetType(); t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized) f.SetValue(copy, Remap(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
	}
}
