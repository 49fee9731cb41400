// Stand-in for the RAIN AI engine (a commercial package, not rebuilt): the rig component and its working memory.
using System.Collections.Generic;
using UnityEngine;

namespace RAIN
{
	// The bare namespace is named by a using line in src.
	internal static class Namespace { }
}

namespace RAIN.Navigation.Waypoints
{
	// Named by a using line in src only.
	internal static class Namespace { }
}

namespace RAIN.Memory
{
	public class BasicMemory
	{
		readonly Dictionary<string, object> items = new Dictionary<string, object>();

		public void SetItem<T>(string name, T value) { items[name] = value; }
		public T GetItem<T>(string name)
		{
			object value;
			return items.TryGetValue(name, out value) && value is T ? (T)value : default(T);
		}
	}
}

namespace RAIN.Core
{
	public class AI
	{
		public readonly RAIN.Memory.BasicMemory WorkingMemory = new RAIN.Memory.BasicMemory();
	}

	public class AIRig : MonoBehaviour
	{
		[System.NonSerialized] AI ai = new AI();
		public AI AI { get { return ai; } }
	}
}
