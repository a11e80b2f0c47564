// Plain stand-in for the Flurry Android plugin (FlurryAndroid): each call is recorded in Events,
// with its parameters, where a run or a test can read it.
using System.Collections.Generic;

public static class FlurryAndroid
{
	public class Event
	{
		public string name;
		public Dictionary<string, string> parameters;
		public bool timed;
	}

	public static readonly List<Event> Events = new List<Event>();

	static void Record(string name, Dictionary<string, string> parameters = null, bool timed = false)
	{
		Events.Add(new Event { name = name, parameters = parameters, timed = timed });
	}

	public static void onStartSession(string apiKey, bool initializeAdvertising, bool enableTestAds) { Record("onStartSession"); }

	public static void onEndSession() { Record("onEndSession"); }

	public static void logEvent(string eventName) { Record(eventName); }

	public static void logEvent(string eventName, bool isTimed) { Record(eventName, null, isTimed); }

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed) { Record(eventName, parameters, isTimed); }

	public static void endTimedEvent(string eventName) { Record("endTimedEvent " + eventName); }

	public static void setAge(int age) { Record("setAge"); }

	public static void setUserID(string userId) { Record("setUserID"); }
}
