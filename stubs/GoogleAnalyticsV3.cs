// Stand-in for the analytics plug-in (not the real SDK): each hit prints one line and is kept in
// Host.Calls; nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen (AppViewHitBuilder builder) { Host.Record ("Analytics: screen " + builder.screenName); }

	public void LogEvent (EventHitBuilder builder)
	{
		Host.Record ("Analytics: event " + builder.category + "/" + builder.action + "/" + builder.label + "/" + builder.value);
	}
}

public class AppViewHitBuilder
{
	internal string screenName;
	public AppViewHitBuilder SetScreenName (string name) { screenName = name; return this; }
}

public class EventHitBuilder
{
	internal string category, action, label;
	internal long value;
	public EventHitBuilder SetEventCategory (string text) { category = text; return this; }
	public EventHitBuilder SetEventAction (string text) { action = text; return this; }
	public EventHitBuilder SetEventLabel (string text) { label = text; return this; }
	public EventHitBuilder SetEventValue (long number) { value = number; return this; }
}
