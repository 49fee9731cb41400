// The host: does what the Unity player and the editor's saved scenes would do for the game's scripts.
// It registers the scenes and Resources paths (built in Scenes/Prefabs, as the editor would have left them),
// loads the menu scene, runs frames and carries out typed commands that stand for the player's taps and
// the engine's contacts and animation events. No game rule lives here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Marks a menu or popup root, for printing the open menus (the editor's Canvas).</summary>
public class MenuPanel : MonoBehaviour { }

public partial class Host
{
	public const float FrameTime = 1f / 30f;
	readonly TextWriter output;

	public Host(TextWriter output) { this.output = output; }

	/// <summary>A fresh start of the player: the saved prefs are read again and the menu scene is loaded.</summary>
	public void Start()
	{
		Engine.Reset();
		ResetStatics(typeof(GameManager).Assembly);
		ResetStatics(typeof(UnityAdsHelper).Assembly);
		Engine.LogWritten += line => output.WriteLine("  log: " + line);
		RegisterScenes();
		Engine.LoadSceneNow(Constants.SCENE_MENU);
		// The scene's Starts, then the menu that MenuManager opens a frame later, then that menu's Starts.
		Frames(3);
	}

	// A new process starts with every static at its initial value: the game's and the plug-ins'.
	static void ResetStatics(Assembly assembly)
	{
		HashSet<Type> types = new HashSet<Type>();
		foreach (Type type in assembly.GetTypes())
			for (Type t = type; t != null && t.Assembly == assembly; t = t.BaseType)
				if (!t.ContainsGenericParameters && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"))) types.Add(t);
		// Each class is first initialized by the runtime, as it would be, before its statics are cleared.
		foreach (Type t in types) System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
		foreach (Type t in types)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		// Static initializers read other classes' statics: run again those that failed until all ran.
		List<Type> pending = types.Where(t => t.TypeInitializer != null).ToList();
		while (pending.Count > 0)
		{
			List<Type> failed = pending.Where(t =>
			{
				try { RunInitializer(t.TypeInitializer); return false; }
				catch (Exception) { return true; }
			}).ToList();
			if (failed.Count == pending.Count) throw new InvalidOperationException("static initializers of " + failed[0] + " fail");
			pending = failed;
		}
	}

	// Reflection runs a type initializer only once; its code pointer runs it again.
	static unsafe void RunInitializer(ConstructorInfo initializer) { ((delegate*<void>)initializer.MethodHandle.GetFunctionPointer())(); }

	public void Frames(int count) { for (int i = 0; i < count; i++) Engine.Step(FrameTime); }
	public void Wait(float seconds) { Frames(Mathf.Max(1, Mathf.CeilToInt(seconds / FrameTime))); }

	/// <summary>The active object with this name (or "parent/child" path), the newest first.</summary>
	public GameObject Find(string name)
	{
		GameObject[] all = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).ToArray();
		for (int i = all.Length - 1; i >= 0; i--)
		{
			GameObject go = all[i];
			if (go.name == name) return go;
			if (name.Contains("/") && go.transform.Find(name.Substring(name.IndexOf('/') + 1)) != null && go.name == name.Substring(0, name.IndexOf('/')))
				return go.transform.Find(name.Substring(name.IndexOf('/') + 1)).gameObject;
		}
		return null;
	}

	GameObject Need(string name)
	{
		GameObject go = Find(name);
		if (go == null) throw new ArgumentException("no active object named " + name);
		return go;
	}

	/// <summary>Runs one command line; returns false for an unknown command.</summary>
	public bool Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		output.WriteLine("> " + line.Trim());
		switch (w[0])
		{
			case "tap": Tap(Need(w[1])); break;
			case "hit":
				GameObject target = Need(w[1]);
				Physics.SetRaycastHit(target.GetComponent<Collider>(), target.transform.position);
				Input.PressMouse(0, new Vector3(Screen.width / 2, Screen.height / 2, 0));
				Frames(1);
				Physics.SetRaycastHit(null, Vector3.zero);
				Frames(2);
				break;
			case "joystick":
				foreach (EasyMobileJoystick j in UnityEngine.Object.FindObjectsOfType<EasyMobileJoystick>())
					j.position = new Vector2(F(w[1]), F(w[2]));
				break;
			case "ad": UnityAdsHelper.nextResult = w[1]; break;
			case "finger": Input.SetTouch(new Vector2(F(w[1]), F(w[2])), w[3] == "began" ? TouchPhase.Began : TouchPhase.Ended); Frames(3); break;
			case "key": Input.PressKey(w[1]); Frames(3); break;
			case "touch": Physics.Touch(Need(w[1]), Need(w[2])); Frames(3); break;
			case "part": Physics.Separate(Need(w[1]), Need(w[2])); Frames(3); break;
			case "event": Need(w[1]).SendMessage(w[2], w.Length > 3 ? Argument(w[3]) : null, SendMessageOptions.RequireReceiver); Frames(3); break;
			case "state": Need(w[1]).GetComponent<Animator>().SetState(w[2], w.Length > 3 ? F(w[3]) : 0f, 1f); Frames(3); break;
			case "wait": Wait(F(w[1])); break;
			case "show": Show(Need(line.Trim().Substring(5).Trim())); break;
			case "menus": PrintMenus(); break;
			case "prefs": PrintPrefs(); break;
			case "restart": Start(); break;
			default: output.WriteLine("  unknown command: " + w[0]); return false;
		}
		return true;
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// An event's argument: a whole number is passed as an int (an objective, an index), true or false
	// as a bool, else as text.
	static object Argument(string s) { int n; bool b; return int.TryParse(s, out n) ? (object)n : bool.TryParse(s, out b) ? (object)b : s; }

	/// <summary>A tap on a button or toggle: its onClick (or a toggle's change), as the UI event system sends it.</summary>
	public void Tap(GameObject go)
	{
		Button button = go.GetComponent<Button>();
		Toggle toggle = go.GetComponent<Toggle>();
		if (button != null)
		{
			if (!button.interactable) output.WriteLine("  (" + go.name + " is not interactable)");
			else button.onClick.Invoke();
		}
		else if (toggle != null) toggle.isOn = !toggle.isOn;
		else throw new ArgumentException(go.name + " is neither a button nor a toggle");
		Frames(3);
	}

	/// <summary>The open menus (active objects marked as a menu panel) and the texts of their labels.</summary>
	public List<string> Menus()
	{
		List<string> menus = new List<string>();
		foreach (MenuPanel canvas in UnityEngine.Object.FindObjectsOfType<MenuPanel>())
		{
			List<string> labels = new List<string>();
			foreach (Text t in canvas.GetComponentsInChildren<Text>())
				if (!string.IsNullOrEmpty(t.text)) labels.Add(t.name + "=\"" + t.text.Replace("\n", " ") + "\"");
			menus.Add(canvas.name + (labels.Count > 0 ? ": " + string.Join(", ", labels) : ""));
		}
		return menus;
	}

	void PrintMenus()
	{
		output.WriteLine("  state: " + GameManager.Instance.GetCurrentGameState() + " (previous " + GameManager.Instance.GetPreviousGameState() + "), scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale
			+ ", quality " + QualitySettings.names[QualitySettings.GetQualityLevel()]);
		foreach (string m in Menus()) output.WriteLine("  menu " + m);
	}

	// An object as a person would see it in the editor: where it is, how it turns, its animator's
	// parameters and its components (those switched off marked, sounds and effects playing too).
	void Show(GameObject go)
	{
		Transform t = go.transform;
		output.WriteLine("  " + go.name + (go.activeInHierarchy ? " active" : " inactive") + ", position " + t.position + ", rotation " + t.eulerAngles);
		Animator animator = go.GetComponent<Animator>();
		if (animator != null && animator.Parameters.Count > 0) output.WriteLine("  animator: " + string.Join(", ", animator.Parameters.Select(p => p.Key + "=" + p.Value)));
		output.WriteLine("  components: " + string.Join(", ", go.GetComponents<Component>().Select(c =>
		{
			PropertyInfo enabled = c.GetType().GetProperty("enabled");
			AudioSource audio = c as AudioSource;
			ParticleSystem particles = c as ParticleSystem;
			return c.GetType().Name + (enabled != null && !(bool)enabled.GetValue(c) ? " (off)" : "")
				+ (audio != null && audio.isPlaying ? " (playing " + (audio.clip != null ? audio.clip.name : "a one-shot") + ")" : "")
				+ (particles != null && particles.isPlaying ? " (playing)" : "");
		})));
	}

	void PrintPrefs()
	{
		output.WriteLine("  coins " + UserPrefs.totalCoins + ", gems " + UserPrefs.totalGems + ", score " + UserPrefs.totalScore
			+ ", player " + UserPrefs.playerID + ", players unlocked [" + string.Join(",", UserPrefs.playerUnlockArray) + "]"
			+ ", level " + UserPrefs.currentLevel + ", levels unlocked [" + string.Join(",", UserPrefs.unlockLevelsArrays) + "]"
			+ ", sound " + UserPrefs.isSound + ", music " + UserPrefs.isMusic + ", no ads " + UserPrefs.isIgnoreAds + ", rated " + UserPrefs.isRatesUS);
	}
}
