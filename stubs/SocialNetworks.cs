// Stand-in for the share plug-in (not the real SDK): prints one line and keeps it in Host.Calls;
// no share sheet opens and nothing is sent.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL (string title, string url) { Host.Record ("Share: " + title + " " + url); }
}
