// Stand-in for the AppsFlyer analytics SDK (legacy API): it records each event and sends nothing.
using System.Collections.Generic;

public static class AppsFlyer
{
	public static List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static string getAppsFlyerId()
	{
		return "appsflyer-local";
	}

	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
	{
		events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues));
	}
}
