// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and the player
// loop, plainly written so the game's scripts run here without Unity. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the stand-in: scene builders, the player loop and scene loading.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string SceneName;
		public static List<GameObject> Objects = new List<GameObject>();
		internal static List<Call> Invokes = new List<Call>();
		internal static string Pending;
		static bool building;
		static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		internal class Call { public MonoBehaviour target; public string method; public float at, repeat; }

		/// <summary>
		/// Destroys the old scene, runs the builder of that name, then wakes what it made.
		/// </summary>
		public static void LoadScene(string name)
		{
			Pending = null;
			foreach (GameObject go in Objects.ToArray())
				if (go.transform.parent == null) Object.Destroy(go);
			Invokes.Clear();
			SceneName = name;
			building = true;
			try { Scenes[name](); }
			finally { building = false; }
			Wake(Behaviours(Objects));
		}

		/// <summary>
		/// Keeps a built object out of the scene, as a prefab that Instantiate copies in.
		/// </summary>
		public static void Prefab(GameObject go)
		{
			go.prefab = true;
			foreach (GameObject g in go.Tree()) Objects.Remove(g);
		}

		public static void Wait(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Behaviour> fresh;
			while ((fresh = Behaviours(Objects).FindAll(b => b.awoken && !b.started && b.enabled)).Count > 0)
				foreach (Behaviour b in fresh)
					if (Live(b) && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (string step in new[] { "FixedUpdate", "Update" })
				foreach (Behaviour b in Behaviours(Objects))
					if (Live(b) && b.started && b.enabled) Send(b, step);
			foreach (Call c in Invokes.ToArray())
			{
				if (!Invokes.Contains(c) || c.at > Time.time) continue;
				if (!c.target) { Invokes.Remove(c); continue; }
				if (c.repeat < 0) Invokes.Remove(c); else c.at += c.repeat;
				Send(c.target, c.method);
			}
			foreach (Camera cam in Object.FindObjectsOfType<Camera>())
				foreach (string step in new[] { "OnPreRender", "OnPostRender" })
					foreach (Behaviour b in Behaviours(new List<GameObject> { cam.gameObject }))
						if (cam.enabled) Send(b, step);
			if (Pending != null) LoadScene(Pending);
		}

		static bool Live(Behaviour b)
		{
			return b && b.gameObject.activeInHierarchy;
		}

		internal static List<Behaviour> Behaviours(List<GameObject> objects)
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Behaviour) list.Add((Behaviour)c);
			return list;
		}

		/// <summary>
		/// Awake, then OnEnable, for behaviours that have become active; held back while a scene is built.
		/// </summary>
		internal static void Wake(List<Behaviour> list)
		{
			if (building) return;
			foreach (Behaviour b in list)
				if (!b.awoken && Live(b)) { b.awoken = true; Send(b, "Awake"); }
			foreach (Behaviour b in list)
				if (b.awoken && b.enabled && Live(b)) Send(b, "OnEnable");
		}

		/// <summary>
		/// Calls every method of that name, whatever its access; false when the behaviour has none.
		/// </summary>
		internal static bool Send(Behaviour b, string name, params object[] args)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				HashSet<MethodInfo> seen = new HashSet<MethodInfo>();
				for (Type t = b.GetType(); t != null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && seen.Add(m.GetBaseDefinition())) list.Add(m);
				methods[key] = found = list.ToArray();
			}
			bool any = false;
			foreach (MethodInfo m in found)
			{
				int n = m.GetParameters().Length;
				if (n > args.Length) continue;
				any = true;
				try { m.Invoke(b, n == 0 ? null : args); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			return any;
		}

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool was = building;
			building = true;
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			building = was;
			Wake(Behaviours(copy.Tree()));
			return copy;
		}

		static GameObject CopyTree(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(o.name, o.transform.GetType());
			c.tag = o.tag;
			c.active = o.active;
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform.SetParent(parent, false);
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			c.transform.localScale = o.transform.localScale;
			foreach (Component comp in o.components)
				if (!(comp is Transform)) map[comp] = c.AddComponent(comp.GetType());
			foreach (Transform child in o.transform.children) CopyTree(child.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabledField = ((Behaviour)from).enabledField;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					Object mapped;
					if (v is Object && map.TryGetValue((Object)v, out mapped)) v = mapped;
					f.SetValue(to, v);
				}
		}

		internal static void Destroy(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			foreach (Component c in go.components)
			{
				if (c is Behaviour && ((Behaviour)c).awoken) Send((Behaviour)c, "OnDestroy");
				c.destroyed = true;
			}
			go.destroyed = true;
			Objects.Remove(go);
			if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform);
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object o)
		{
			// In this stub destruction takes effect at once, while Unity delays it until the end
			// of the current frame.
			if (o is GameObject) Engine.Destroy((GameObject)o);
			else if (o) { ((Component)o).gameObject.components.Remove((Component)o); o.destroyed = true; }
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject original is copied in this stub; Unity also accepts a component,
			// copies its object and returns the copy's matching component.
			return Engine.Clone(original as GameObject) as T;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Engine.Objects)
				if (go.activeInHierarchy) found.AddRange(go.components.FindAll(c => type.IsInstanceOfType(c)));
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
			return (Object[])array;
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, prefab;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = (Transform)AddComponent(Array.IndexOf(types, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
			Engine.Objects.Add(this);
			foreach (Type t in types)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// In this stub only a change to active sends anything (Awake, then OnEnable). Unity
			// also calls OnDisable on enabled behaviours when an object becomes inactive, which
			// this stub does not.
			if (!was && activeInHierarchy)
				Engine.Wake(Engine.Behaviours(Tree()));
		}

		public bool CompareTag(string t) { return tag == t; }

		internal List<GameObject> Tree()
		{
			List<GameObject> list = new List<GameObject> { this };
			foreach (Transform child in transform.children) list.AddRange(child.gameObject.Tree());
			return list;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour) Engine.Wake(new List<Behaviour> { (Behaviour)c });
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		/// <summary>
		/// This object's and its active descendants' components of that type.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (c is T) list.Add((T)(object)c);
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return list.ToArray();
		}

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

		void Send(string methodName, object[] args)
		{
			if (!activeInHierarchy) return;
			bool any = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Engine.Send((Behaviour)c, methodName, args)) any = true;
			if (!any) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// This stub matches the whole name only; Unity also accepts a path such as Parent/Child.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Objects.Find(g => g.activeInHierarchy && g.name == name); }
		/// <summary>
		/// This stub accepts any tag string, while Unity throws for a tag not defined in the
		/// project's tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects.Find(g => g.activeInHierarchy && g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true, awoken, started;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Invokes.Add(new Engine.Call { target = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName) { Engine.Invokes.RemoveAll(c => c.target == this && c.method == methodName); }
	}

	/// <summary>
	/// Local pose under the parent; the world pose follows the parent's position and rotation (scale
	/// is kept but not applied).
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parentField;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentField; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentField != null) parentField.children.Remove(this);
			parentField = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
		}

		public Vector3 position
		{
			get { return parentField == null ? localPosition : parentField.position + parentField.rotation * localPosition; }
			set { localPosition = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position); }
		}

		public Quaternion rotation
		{
			get { return parentField == null ? localRotation : parentField.rotation * localRotation; }
			set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			if (d.magnitude > 0) rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
