// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, CanvasGroup, RectTransform): labels, images, buttons, toggles, events.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		/// <summary>Gives the object a RectTransform in place of its Transform, as UI objects have (keeps place, parent and children).</summary>
		public static RectTransform Install(GameObject go)
		{
			Transform old = go.transform;
			if (old is RectTransform done) return done;
			RectTransform rt = new RectTransform { gameObjectRef = go, localPosition = old.localPosition, localRotation = old.localRotation, localScale = old.localScale };
			rt.parentRef = old.parentRef;
			rt.children = old.children;
			foreach (Transform child in rt.children) child.parentRef = rt;
			if (rt.parentRef != null) rt.parentRef.children[rt.parentRef.children.IndexOf(old)] = rt;
			old.parentRef = null;
			old.children = new List<Transform>();
			old.destroyed = true;
			go.components[0] = rt;
			return rt;
		}
	}
}

namespace UnityEngine.Events
{
	// One listener as the editor saves it: a target, a method name and an optional fixed argument.
	[Serializable]
	sealed class PersistentCall
	{
		public enum Kind { None, Object, Int, Float, String, Bool }
		public Object target;
		public string methodName;
		public Kind kind;
		public Object objectArgument;
		public int intArgument;
		public float floatArgument;
		public string stringArgument;
		public bool boolArgument;

		public object Argument
		{
			get
			{
				switch (kind)
				{
					case Kind.Object: return objectArgument;
					case Kind.Int: return intArgument;
					case Kind.Float: return floatArgument;
					case Kind.String: return stringArgument;
					case Kind.Bool: return boolArgument;
					default: return null;
				}
			}
		}

		public void Invoke(bool hasValue, object value)
		{
			if (target == null) return;
			object arg = kind != Kind.None ? Argument : (hasValue ? value : null);
			if (target is GameObject go)
			{
				MethodInfo own = Find(typeof(GameObject), methodName, arg);
				if (own != null) { Call(go, own, arg); return; }
				bool found = false;
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					MethodInfo m = Find(c.GetType(), methodName, arg);
					if (m == null) continue;
					found = true;
					Call(c, m, arg);
				}
				if (!found) Debug.LogError("UnityEvent: no method " + methodName + " on " + go.name);
				return;
			}
			MethodInfo method = Find(target.GetType(), methodName, arg);
			if (method == null) Debug.LogError("UnityEvent: no method " + methodName + " on " + target);
			else Call(target, method, arg);
		}

		static void Call(object target, MethodInfo m, object arg) { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }

		// The method with this name that takes the argument (or none), preferring the one that takes it when there is one.
		internal static MethodInfo Find(Type type, string name, object arg)
		{
			MethodInfo fallback = null;
			for (Type t = type; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) { if (arg == null) return m; fallback = fallback ?? m; }
					else if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
					{
						if (arg != null) return m;
						fallback = fallback ?? m;
					}
				}
			return fallback;
		}
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		List<PersistentCall> persistentCalls = new List<PersistentCall>();

		/// <summary>Adds a listener as the editor saves it: a method (public or private) on the target component, or on the
		/// MonoBehaviours of a target GameObject (or the GameObject's own), given the fixed argument (int, float, string, bool
		/// or Object) or, when that is null, the event's own argument.</summary>
		public void AddPersistentListener(Object target, string methodName, object argument = null)
		{
			if (target == null) throw new ArgumentNullException("target");
			PersistentCall call = new PersistentCall { target = target, methodName = methodName };
			if (argument is Object o) { call.kind = PersistentCall.Kind.Object; call.objectArgument = o; }
			else if (argument is int i) { call.kind = PersistentCall.Kind.Int; call.intArgument = i; }
			else if (argument is float f) { call.kind = PersistentCall.Kind.Float; call.floatArgument = f; }
			else if (argument is string s) { call.kind = PersistentCall.Kind.String; call.stringArgument = s; }
			else if (argument is bool b) { call.kind = PersistentCall.Kind.Bool; call.boolArgument = b; }
			else if (argument != null) throw new ArgumentException("A persistent argument must be an int, float, string, bool or Object.");
			GameObject go = target as GameObject;
			bool exists = Bindable(target.GetType(), methodName, call.Argument);
			if (go != null) foreach (Component c in go.components) exists |= c is MonoBehaviour && Bindable(c.GetType(), methodName, call.Argument);
			if (!exists) throw new ArgumentException("No method " + methodName + " on " + target + " for this argument.");
			(persistentCalls ?? (persistentCalls = new List<PersistentCall>())).Add(call);
		}

		// Without a fixed argument any one-parameter method may take the event's own argument.
		static bool Bindable(Type type, string name, object arg)
		{
			if (arg != null) return PersistentCall.Find(type, name, arg) != null;
			for (Type t = type; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) return true;
			return false;
		}

		// An exception is logged and ends the invocation, as the event system does.
		internal void Run(bool hasValue, object value)
		{
			try
			{
				if (persistentCalls != null) foreach (PersistentCall call in persistentCalls.ToArray()) call.Invoke(hasValue, value);
			}
			catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void Invoke() { Run(false, null); }
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0) { Run(true, arg0); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public abstract class Graphic : MonoBehaviour
	{
		Color colorValue = Color.white;
		[NonSerialized] float fadeAlpha = 1f;
		[NonSerialized] float fadeFrom, fadeTo, fadeTime, fadeDuration;
		[NonSerialized] bool fading, fadeUnscaled;

		public virtual Color color { get { return colorValue; } set { colorValue = value; } }
		/// <summary>The alpha that CrossFadeAlpha drives (the canvas renderer's), on top of color.a.</summary>
		public float crossFadeAlpha { get { return fadeAlpha; } }

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			fading = false;
			if (duration <= 0f || !gameObject.activeInHierarchy) { fadeAlpha = alpha; return; }
			fadeFrom = fadeAlpha; fadeTo = alpha; fadeTime = 0f; fadeDuration = duration; fadeUnscaled = ignoreTimeScale;
			fading = true;
		}

		internal override void EngineUpdate()
		{
			if (!fading) return;
			fadeTime += fadeUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
			float k = Mathf.Clamp01(fadeTime / fadeDuration);
			fadeAlpha = Mathf.Lerp(fadeFrom, fadeTo, k);
			if (k >= 1f) fading = false;
		}

		// A fade stops where it is when its object goes inactive, as a coroutine would.
		void OnDisable() { if (!gameObject.activeInHierarchy) fading = false; }
	}

	public class Text : Graphic
	{
		string textValue = "";
		public virtual string text { get { return textValue; } set { textValue = value ?? ""; } }
	}

	public class Image : Graphic
	{
		Sprite spriteValue;
		public Sprite sprite { get { return spriteValue; } set { spriteValue = value; } }
	}

	public struct SpriteState
	{
		public Sprite pressedSprite { get; set; }
	}

	public class Selectable : MonoBehaviour
	{
		bool interactableValue = true;
		Image imageRef;

		public bool interactable { get { return interactableValue; } set { interactableValue = value; } }
		/// <summary>The button's image; unless set, the Image on the same object (the editor's default).</summary>
		public Image image { get { return imageRef != null ? imageRef : GetComponent<Image>(); } set { imageRef = value; } }
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		ButtonClickedEvent onClickEvent = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get { return onClickEvent; } set { onClickEvent = value; } }
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		bool isOnValue;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return isOnValue; }
			set
			{
				if (isOnValue == value) return;
				isOnValue = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
