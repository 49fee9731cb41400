// Stand-in for the GameAnalytics SDK: records each event in a list and logs it; nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	/// <summary>Every event recorded, in order, as "design: name", "business: name currency amount" or "error: severity message".</summary>
	public static readonly List<string> Events = new List<string>();

	internal static void Record(string line)
	{
		Events.Add(line);
		Debug.Log("GA " + line);
	}

	public static class API
	{
		public static readonly GA_Design Design = new GA_Design();
		public static readonly GA_Business Business = new GA_Business();
		public static readonly GA_Error Error = new GA_Error();
	}
}

public class GA_Design
{
	public void NewEvent(string eventName) { GA.Record("design: " + eventName); }
}

public class GA_Business
{
	public void NewEvent(string eventName, string currency, int amount) { GA.Record("business: " + eventName + " " + currency + " " + amount); }
}

public class GA_Error
{
	public enum SeverityType { critical, error, warning, info, debug }

	public void NewEvent(SeverityType severity, string message) { GA.Record("error: " + severity + " " + message); }
}
