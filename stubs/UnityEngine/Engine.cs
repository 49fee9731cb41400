// Stand-in for the Unity player loop, with the small driver that the host program uses:
// the scene's objects, the life cycle, Invoke, coroutines, Destroy, Instantiate's clone and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal float resumeAt;
		internal int waitFrame;
		internal bool done;
	}

	public static class Engine
	{
		class Invocation { public MonoBehaviour owner; public string method; public float due; public float repeat; }

		static List<GameObject> objects = new List<GameObject>();
		static List<Invocation> invokes = new List<Invocation>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static List<Object> pendingDestroys = new List<Object>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<string> sceneOrder = new List<string>();
		static string pendingScene;
		static float fixedTimeLeft;
		internal static int buildingAsset;
		internal static int loadingScene;
		internal static string currentScene = "";

		/// <summary>Every line written through Debug, in order.</summary>
		public static readonly List<string> Log = new List<string>();
		public static event Action<string> LogWritten;

		internal static void Write(string line)
		{
			Log.Add(line);
			if (LogWritten != null) LogWritten(line);
			else Console.WriteLine(line);
		}

		/// <summary>Forgets every object, scene, resource and timer: a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); invokes.Clear(); coroutines.Clear(); timedDestroys.Clear(); pendingDestroys.Clear();
			scenes.Clear(); sceneOrder.Clear(); pendingScene = null; fixedTimeLeft = 0f; currentScene = "";
			Log.Clear(); LogWritten = null;
			Time.Reset(); Input.Reset(); Physics.Reset(); Resources.Reset(); PlayerPrefs.Reload();
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; if (!sceneOrder.Contains(name)) sceneOrder.Add(name); }
		internal static void RequestScene(string name)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			pendingScene = name;
		}
		internal static string SceneName(int index) { return index >= 0 && index < sceneOrder.Count ? sceneOrder[index] : null; }
		internal static int SceneIndex { get { return sceneOrder.IndexOf(currentScene); } }

		/// <summary>Loads a scene at once, as the player does for its first scene.</summary>
		public static void LoadSceneNow(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad && !go.destroyed) DestroyNow(go);
			currentScene = name;
			int first = objects.Count;
			loadingScene++;
			try { scenes[name](); }
			finally { loadingScene--; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first).ToArray())
				if (go.transform.parent == null && go.activeInHierarchy) Activate(go);
		}

		/// <summary>Builds an asset (a prefab): objects made inside are not in the scene and never wake.</summary>
		public static GameObject BuildAsset(Func<GameObject> build)
		{
			buildingAsset++;
			try { return build(); }
			finally { buildingAsset--; }
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> list = new List<GameObject>(objects.Count);
			foreach (GameObject go in objects) if (!go.destroyed) list.Add(go);
			return list;
		}
		internal static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++) foreach (Transform c in list[i].transform.children) list.Add(c.gameObject);
			return list;
		}

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))) return m;
				}
			return null;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static void SendCallback(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, null);
			if (m == null || m.GetParameters().Length != 0) return;
			object result = Call(c, m, null);
			// Any callback that returns IEnumerator runs as a coroutine here, Update included;
			// Unity allows this for Start but reports an error for Update, which can't be a
			// coroutine.
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
		}

		internal static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.awakened) return;
			b.awakened = true;
			if (!(c is MonoBehaviour)) return;
			SendCallback(c, "Awake");
			if (b.enabled && !c.destroyed) SendCallback(c, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			if (loadingScene > 0 || go.isAsset) return;
			foreach (GameObject g in Hierarchy(go))
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is Behaviour b) || c.destroyed) continue;
					if (!b.awakened) Wake(c);
					else if (b.enabled && c is MonoBehaviour) SendCallback(c, "OnEnable");
				}
			}
		}

		internal static void Deactivate(GameObject go)
		{
			if (loadingScene > 0 || go.isAsset) return;
			foreach (GameObject g in Hierarchy(go))
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour mb && mb.awakened && mb.enabled) SendCallback(c, "OnDisable");
					if (c is MonoBehaviour owner) StopCoroutines(owner, x => true);
				}
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			if (t > 0f) timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else if (!pendingDestroys.Contains(obj)) pendingDestroys.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			// Destroying a Transform here destroys its whole game object, while Unity refuses to
			// destroy a Transform and logs an error instead.
			if (obj is Transform tr) obj = tr.gameObject;
			if (obj is GameObject go)
			{
				List<GameObject> all = Hierarchy(go);
				bool active = go.activeInHierarchy;
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
					{
						if (!(c is MonoBehaviour mb) || !mb.awakened) continue;
						if (active && mb.enabled) SendCallback(c, "OnDisable");
						SendCallback(c, "OnDestroy");
					}
				if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
				foreach (GameObject g in all)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove(g);
				}
			}
			else if (obj is Component comp)
			{
				if (comp is MonoBehaviour mb && mb.awakened)
				{
					if (mb.enabled && comp.gameObject.activeInHierarchy) SendCallback(comp, "OnDisable");
					SendCallback(comp, "OnDestroy");
				}
				comp.gameObject.components.Remove(comp);
				comp.destroyed = true;
			}
			else obj.destroyed = true;
		}

		// Instantiate: clones the hierarchy and its components' serialized fields, pointing references
		// inside the clone at the clone.
		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object copy = (Object)CloneValue(original, original.GetType(), null, true);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			loadingScene++;
			try
			{
				root = CloneTree(src, map);
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
				root.name = src.name + "(Clone)";
				if (parent != null) root.transform.SetParent(parent, position.HasValue);
				if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
			}
			finally { loadingScene--; }
			if (root.activeInHierarchy) Activate(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(src.name);
			if (src.transform is RectTransform) RectTransform.Install(copy);
			copy.tag = src.tag; copy.layer = src.layer;
			if (!src.activeSelf) copy.SetActive(false);
			map[src] = copy;
			map[src.transform] = copy.transform;
			for (int i = 1; i < src.components.Count; i++)
			{
				Component c = (Component)Activator.CreateInstance(src.components[i].GetType(), true);
				c.gameObjectRef = copy;
				copy.components.Add(c);
				map[src.components[i]] = c;
			}
			foreach (Transform child in src.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parentRef = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == engineAssembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly) continue;
					if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					if (!Serializable(f.FieldType)) continue;
					f.SetValue(dst, CloneValue(f.GetValue(src), f.FieldType, map, false));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			// Any value type outside the System namespaces counts as serializable here, so
			// Instantiate copies user structs that lack [Serializable]; Unity serializes a custom
			// struct only when it carries that attribute.
			return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CloneValue(object v, Type type, Dictionary<object, object> map, bool force)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (!force && v is Object o) { object mapped; return map != null && map.TryGetValue(o, out mapped) ? mapped : o; }
			if (v is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CloneValue(a.GetValue(i), null, map, false), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in list) copy.Add(CloneValue(item, null, map, false));
				return copy;
			}
			if (v.GetType().IsValueType && v.GetType().Assembly == engineAssembly) return v;
			object result = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
			CopyFields(v, result, map);
			return result;
		}

		// The frame.
		/// <summary>Runs one frame of the given real duration, as the player loop does.</summary>
		public static void Step(float dt)
		{
			// What a tap between frames destroyed is gone before the frame, as in Unity.
			FinishDestroys();
			Time.Advance(dt);
			fixedTimeLeft += Time.deltaTime;
			while (fixedTimeLeft >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
			{
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				foreach (Component c in LiveComponents()) c.EngineFixedUpdate();
				ForEachStarted("FixedUpdate");
				Physics.DeliverContacts();
				ResumeCoroutines(c => c.waiting is WaitForFixedUpdate);
				Time.inFixedStep = false;
			}
			// Start runs after this frame's fixed steps, and those steps call FixedUpdate only on
			// scripts that have started, so a new script gets its first FixedUpdate one frame
			// later; Unity calls Start before the first FixedUpdate.
			foreach (Component c in LiveComponents())
				if (c is MonoBehaviour mb && mb.enabled && !mb.started && mb.awakened && !c.destroyed && c.gameObject.activeInHierarchy)
				{
					mb.started = true;
					SendCallback(c, "Start");
				}
			ForEachStarted("Update");
			foreach (Component c in LiveComponents()) c.EngineUpdate();
			RunInvokes();
			ResumeCoroutines(c => !(c.waiting is WaitForEndOfFrame || c.waiting is WaitForFixedUpdate || c.waiting is Coroutine) && Time.frameCount > c.waitFrame && Time.time >= c.resumeAt);
			ResumeCoroutines(c => c.waiting is Coroutine w && w.done);
			ForEachStarted("LateUpdate");
			ResumeCoroutines(c => c.waiting is WaitForEndOfFrame);
			foreach (KeyValuePair<Object, float> d in timedDestroys.ToArray())
				if (Time.time >= d.Value) { timedDestroys.Remove(d); Destroy(d.Key, 0f); }
			FinishDestroys();
			Input.EndFrame();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadSceneNow(scene);
			}
		}

		static void FinishDestroys()
		{
			while (pendingDestroys.Count > 0)
			{
				Object obj = pendingDestroys[0];
				pendingDestroys.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		static List<Component> LiveComponents()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy) list.AddRange(go.components);
			return list;
		}

		static void ForEachStarted(string callback)
		{
			foreach (Component c in LiveComponents())
				if (c is MonoBehaviour mb && mb.started && mb.enabled && !c.destroyed && c.gameObject.activeInHierarchy)
					SendCallback(c, callback);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method)); }

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.due) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.repeat > 0f) i.due += i.repeat; else invokes.Remove(i);
				MethodInfo m = FindMethod(i.owner.GetType(), i.method, null);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, m, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == owner && which(c)) { c.done = true; coroutines.Remove(c); }
		}

		static void ResumeCoroutines(Predicate<Coroutine> ready)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.owner.destroyed) { c.done = true; coroutines.Remove(c); continue; }
				if (ready(c)) Advance(c);
			}
		}

		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waiting = current;
				co.resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : float.NegativeInfinity;
				co.waitFrame = Time.frameCount;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}
	}
}
