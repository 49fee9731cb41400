// Stand-in for Unity's Component, Behaviour and MonoBehaviour: lookups, messages, Invoke and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		[NonSerialized] internal GameObject gameObjectRef;
		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public override string name { get { return gameObjectRef.name; } set { gameObjectRef.name = value; } }
		public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }
		/// <summary>
		/// Compares the strings only, so a tag that is not defined simply gives false here, unlike
		/// Unity, which reports an error for it.
		/// </summary>
		public bool CompareTag(string t) { return gameObjectRef.tag == t; }

		public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObjectRef.GetComponent(type); }
		public Component GetComponent(string type) { return gameObjectRef.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObjectRef.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObjectRef.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return gameObjectRef.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return gameObjectRef.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectRef.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObjectRef.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>() { return gameObjectRef.GetComponentsInParent<T>(); }
		public void SendMessage(string methodName) { gameObjectRef.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObjectRef.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectRef.SendMessage(methodName, value, options); }

		internal virtual void EngineUpdate() { }
		internal virtual void EngineFixedUpdate() { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour && gameObject.activeInHierarchy && awakened)
					Engine.SendCallback(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
		[NonSerialized] internal bool awakened;
		[NonSerialized] internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
