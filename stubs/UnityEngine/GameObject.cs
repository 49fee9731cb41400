// Stand-in for Unity's GameObject: tag, layer, activation, components, lookups and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool isAsset;
		[NonSerialized] internal bool keepOnLoad;
		[NonSerialized] internal bool awakened;
		bool active = true;
		/// <summary>
		/// A plain field that accepts any string, whereas Unity's tag setter rejects a tag that is
		/// not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is accepted here, whereas Unity only allows layers in the range 0 to 31.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			isAsset = Engine.buildingAsset > 0;
			components.Add(new Transform { gameObjectRef = this });
			if (!isAsset) Engine.Register(this);
			foreach (Type t in types) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			bool now = activeInHierarchy;
			if (!was && now) Engine.Activate(this);
			else if (was && !now) Engine.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform)) return RectTransform.Install(this);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectRef = this;
			components.Add(c);
			if (activeInHierarchy && Engine.loadingScene == 0) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components) if (c is T t) list.Add(t);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in transform.children)
			{
				c = child.gameObject.GetComponentInChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}
		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in transform.children) child.gameObject.CollectInChildren(list, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			// Walks up through parents whether they are active or not, while Unity's
			// GetComponentInParent without includeInactive only returns components on active game
			// objects.
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		public T[] GetComponentsInParent<T>()
		{
			List<T> list = new List<T>();
			for (Transform t = transform; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
			return list.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Deliver(string methodName, object value)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName, value);
				if (m == null) continue;
				found = true;
				Engine.Call(c, m, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			return found;
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in Engine.SceneObjects())
					if (root.transform.parent == null && root.name == parts[0] && root.activeInHierarchy)
					{
						Transform t = root.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in Engine.SceneObjects()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined just finds nothing here, whereas Unity throws for it.
			foreach (GameObject go in Engine.SceneObjects()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}
}
