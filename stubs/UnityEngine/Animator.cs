// Stand-in for Unity's Animator: parameters are stored and readable, the current state is set by the
// host (Animator.SetState), which also calls the state machine behaviours. Nothing is animated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string stateName;
		public float normalizedTime;
		public float length;
		public bool IsName(string name) { return stateName == name; }
	}

	public class Animator : Behaviour
	{
		static Dictionary<int, string> names = new Dictionary<int, string>();
		[NonSerialized] Dictionary<string, object> parameters = new Dictionary<string, object>();
		// The controller's state behaviours and their states: shared, as the controller asset is, by a clone.
		List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		List<string> behaviourStates = new List<string>();
		[NonSerialized] AnimatorStateInfo state;
		/// <summary>Host side: the states of the controller, as the editor made them.</summary>
		public List<string> states = new List<string>();
		public float speed = 1f;

		public static int StringToHash(string name)
		{
			int h = 17;
			foreach (char c in name) h = unchecked(h * 31 + c);
			names[h] = name;
			return h;
		}
		static string Name(int hash) { string n; return names.TryGetValue(hash, out n) ? n : hash.ToString(); }

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetBool(int id, bool value) { SetBool(Name(id), value); }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool b && b; }
		public bool GetBool(int id) { return GetBool(Name(id)); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetFloat(int id, float value) { SetFloat(Name(id), value); }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float f ? f : 0f; }
		public float GetFloat(int id) { return GetFloat(Name(id)); }
		public void SetTrigger(string name) { parameters[name] = "trigger"; }
		public void SetTrigger(int id) { SetTrigger(Name(id)); }
		/// <summary>Whether a trigger is set and not yet used (host side: a transition consumes it).</summary>
		public bool IsTriggerSet(string name) { object v; return parameters.TryGetValue(name, out v) && v is string; }

		public int GetLayerIndex(string layerName) { return layerName == "Base Layer" ? 0 : -1; }
		public bool HasState(int layerIndex, int stateID) { return layerIndex == 0 && states.Contains(Name(stateID)); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }
		public void Play(string stateName) { SetState(stateName, 0f, state.length); }
		public void Play(string stateName, int layer) { Play(stateName); }
		public void Play(string stateName, int layer, float normalizedTime) { SetState(stateName, normalizedTime, state.length); }

		// Host side.
		/// <summary>Host side: the parameters as they are set (a trigger not yet used reads "trigger").</summary>
		public IDictionary<string, object> Parameters { get { return parameters; } }
		/// <summary>Host side: a behaviour on a state of the controller, as the editor attaches it.</summary>
		public void AddBehaviour(string stateName, StateMachineBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			behaviourStates.Add(stateName);
			if (!states.Contains(stateName)) states.Add(stateName);
		}
		/// <summary>Enters a state: the old state's behaviours get OnStateExit, the new one's OnStateEnter.</summary>
		public void SetState(string stateName, float normalizedTime, float length)
		{
			AnimatorStateInfo old = state;
			state = new AnimatorStateInfo { stateName = stateName, normalizedTime = normalizedTime, length = length };
			if (old.stateName == stateName) return;
			for (int i = 0; i < behaviours.Count; i++)
				if (behaviourStates[i] == old.stateName) behaviours[i].OnStateExit(this, old, 0);
			for (int i = 0; i < behaviours.Count; i++)
				if (behaviourStates[i] == stateName) behaviours[i].OnStateEnter(this, state, 0);
		}
	}
}
