// Engine stand-in (not Unity): the host's part. It builds scenes in code, loads them by index or
// name, steps frames in a fixed time step and hands input to the scripts for one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		class Scene
		{
			public string name;
			public Action build;
		}

		static List<GameObject> objects = new List<GameObject> ();
		static List<Pending> invokes = new List<Pending> ();
		static List<Pending> routines = new List<Pending> ();
		static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		static readonly List<Scene> scenes = new List<Scene> ();
		static bool building, prefabs;
		static int pendingLevel = -1;
		internal static int frame;
		/// <summary>How many scenes have been loaded.</summary>
		public static int loads;

		/// <summary>Seconds of game time in one frame at time scale 1.</summary>
		public static float step = 0.02f;
		/// <summary>What the scripts logged, and every call the plug-in stand-ins took.</summary>
		public static readonly List<string> Log = new List<string> ();
		public static readonly List<string> Calls = new List<string> ();
		/// <summary>Receives each log line and call as it happens.</summary>
		public static Action<string> Output;
		/// <summary>Set once Application.Quit was called.</summary>
		public static bool quit;
		/// <summary>Label texts drawn by OnGUI in the last frame.</summary>
		public static readonly List<string> Labels = new List<string> ();
		internal static string prefsFile;

		internal static void Print (string line)
		{
			Log.Add (line);
			if (Output != null)
				Output (line);
		}

		internal static void Record (string call)
		{
			Calls.Add (call);
			Print (call);
		}

		/// <summary>Clears scenes, objects, time, input, saved settings and records.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			doomed.Clear ();
			scenes.Clear ();
			pendingLevel = -1;
			Log.Clear ();
			Calls.Clear ();
			Labels.Clear ();
			quit = false;
			Time.Reset ();
			Input.Clear ();
			AudioListener.pause = false;
			Application.loadedLevel = 0;
			prefsFile = null;
			PlayerPrefs.values.Clear ();
		}

		/// <summary>Keeps PlayerPrefs in this file: loads it now, and Save writes it.</summary>
		public static void UsePrefsFile (string path)
		{
			prefsFile = path;
			PlayerPrefs.Load (path);
		}

		public static void AddScene (string name, Action build)
		{
			scenes.Add (new Scene { name = name, build = build });
		}

		public static string SceneName (int index) { return scenes [index].name; }

		internal static int SceneIndex (string name) { return scenes.FindIndex (s => s.name == name); }

		internal static void RequestLoad (int index)
		{
			if (index >= 0 && index < scenes.Count)
				pendingLevel = index;
			else
				Print ("Level " + index + " is not in the build");
		}

		/// <summary>Loads a registered scene now, by index or name.</summary>
		public static void Load (string scene)
		{
			int index;
			if (!int.TryParse (scene, out index))
				index = SceneIndex (scene);
			if (index < 0 || index >= scenes.Count)
				throw new ArgumentException ("No scene " + scene);
			Application.loadedLevel = index;
			loads++;
			Print ("Loaded scene " + index + " " + scenes [index].name);
			Build (scenes [index].build);
		}

		/// <summary>
		/// Replaces the objects with those that build makes. Their callbacks wait until build
		/// returns, as a scene's saved fields are in place before Awake.
		/// </summary>
		public static void Build (Action build)
		{
			foreach (GameObject g in objects)
				MarkDestroyed (g);
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			doomed.Clear ();
			building = true;
			try {
				build ();
			} finally {
				building = false;
			}
			foreach (GameObject g in objects.ToArray ())
				if (g.activeInHierarchy && g.transform.parent == null)
					Awaken (g);
		}

		/// <summary>Makes an object that is kept out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab (string name, params Type[] components)
		{
			prefabs = true;
			try {
				return new GameObject (name, components);
			} finally {
				prefabs = false;
			}
		}

		internal static void Register (GameObject g)
		{
			if (prefabs)
				return;
			g.inScene = true;
			objects.Add (g);
		}

		/// <summary>Finds an object by name, active or not.</summary>
		public static GameObject FindAny (string name)
		{
			foreach (GameObject g in Objects ())
				if (g.name == name)
					return g;
			return null;
		}

		public static IDictionary<string, object> SavedPrefs () { return new Dictionary<string, object> (PlayerPrefs.values); }

		internal static IEnumerable<GameObject> Objects ()
		{
			foreach (GameObject g in objects.ToArray ())
				if (!g.destroyed)
					yield return g;
		}

		internal static void Awaken (GameObject g)
		{
			if (building || !g.inScene || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour)
					Wake ((MonoBehaviour)c);
			foreach (Transform child in g.transform.children.ToArray ())
				Awaken (child.gameObject);
		}

		internal static void Wake (MonoBehaviour b)
		{
			if (building || !b.gameObject.inScene || b.destroyed)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (b.enabled)
				Call (b, "OnEnable");
		}

		internal static void ActiveChanged (GameObject g, bool active)
		{
			if (active) {
				Awaken (g);
				return;
			}
			routines.RemoveAll (r => !r.owner.gameObject.activeInHierarchy);
			foreach (Component c in g.transform.GetComponentsInChildren<Component> ())
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && ((MonoBehaviour)c).enabled)
					Call ((MonoBehaviour)c, "OnDisable");
		}

		internal static void EnabledChanged (MonoBehaviour b, bool enabled)
		{
			if (building || !b.gameObject.inScene)
				return;
			if (enabled)
				Wake (b);
			else if (b.awoken)
				Call (b, "OnDisable");
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		static MethodInfo Find (Type t, string name)
		{
			string key = t.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type s = t; s != null && m == null; s = s.BaseType)
					foreach (MethodInfo candidate in s.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters ().Length <= 1) {
							m = candidate;
							break;
						}
				methods [key] = m;
			}
			return m;
		}

		/// <summary>Calls a script method by name, as the engine and a UI button do. An exception is
		/// logged and the frame goes on.</summary>
		public static bool Call (MonoBehaviour b, string name, object argument = null)
		{
			MethodInfo m = Find (b.GetType (), name);
			if (m == null)
				return false;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Print (e.InnerException.GetType ().Name + " in " + b.GetType ().Name + "." + name + ": " + e.InnerException.Message);
			}
			return true;
		}

		/// <summary>Sends a message to every script on an object, as OnMouseUp and OnTriggerEnter are sent.</summary>
		public static bool Send (GameObject g, string name, object argument = null)
		{
			bool any = false;
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed)
					any |= Call ((MonoBehaviour)c, name, argument);
			return any;
		}

		internal static void AddInvoke (MonoBehaviour b, string method, float time)
		{
			invokes.Add (new Pending { owner = b, method = method, due = Time.now + time });
		}

		internal static void CancelInvoke (MonoBehaviour b, string method)
		{
			invokes.RemoveAll (p => ReferenceEquals (p.owner, b) && p.method == method);
		}

		internal static Coroutine StartRoutine (MonoBehaviour b, IEnumerator routine)
		{
			var p = new Pending { owner = b, routine = routine };
			Advance (p);
			return new Coroutine ();
		}

		static void Advance (Pending p)
		{
			bool more;
			try {
				more = p.routine.MoveNext ();
			} catch (Exception e) {
				Print (e.GetType ().Name + " in coroutine of " + p.owner.GetType ().Name + ": " + e.Message);
				more = false;
			}
			routines.Remove (p);
			if (!more)
				return;
			var wait = p.routine.Current as WaitForSeconds;
			p.due = wait != null ? Time.now + wait.seconds : 0;
			p.frame = frame;
			routines.Add (p);
		}

		internal static void DestroyLater (Object o, float t)
		{
			if (ReferenceEquals (o, null))
				return;
			doomed.Add (new KeyValuePair<Object, double> (o, Time.now + t));
		}

		static void MarkDestroyed (GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				MarkDestroyed (child.gameObject);
		}

		static void Remove (Object o)
		{
			if (o.destroyed)
				return;
			var g = o as GameObject;
			if (g != null) {
				MarkDestroyed (g);
				if (g.transform.parent != null)
					g.transform.parent.children.Remove (g.transform);
			} else {
				o.destroyed = true;
				((Component)o).gameObject.components.Remove ((Component)o);
			}
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			foreach (GameObject g in Objects ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray ())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && !c.destroyed && g.activeInHierarchy)
							yield return (MonoBehaviour)c;
		}

		/// <summary>Runs one frame: Start, Update, the engine's own parts, due Invokes and
		/// coroutines in scaled time, LateUpdate, OnGUI, then destroys and scene loads.</summary>
		public static void Frame ()
		{
			frame++;
			Time.Advance (step);
			foreach (MonoBehaviour b in Live ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in Live ())
				if (b.started)
					Call (b, "Update");
			foreach (GameObject g in Objects ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray ())
						if (c is IEngineUpdate)
							((IEngineUpdate)c).EngineUpdate ();
			invokes.Sort ((a, b) => a.due.CompareTo (b.due));
			foreach (Pending p in invokes.ToArray ())
				if (p.due <= Time.now + 1e-6) {
					invokes.Remove (p);
					if (!p.owner.destroyed)
						Call (p.owner, p.method);
				}
			routines.RemoveAll (p => p.owner.destroyed);
			foreach (Pending p in routines.ToArray ())
				if (p.owner.gameObject.activeInHierarchy && p.frame < frame && p.due <= Time.now + 1e-6)
					Advance (p);
			foreach (MonoBehaviour b in Live ())
				if (b.started)
					Call (b, "LateUpdate");
			Labels.Clear ();
			GUI.color = Color.white;
			foreach (MonoBehaviour b in Live ())
				if (b.started)
					Call (b, "OnGUI");
			foreach (var d in doomed.ToArray ())
				if (d.Value <= Time.now + 1e-6) {
					doomed.Remove (d);
					Remove (d.Key);
				}
			Input.EndFrame ();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load (level.ToString ());
			}
		}

		/// <summary>Runs frames for this many seconds of unscaled frame time.</summary>
		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / step); i > 0 && !quit; i--)
				Frame ();
		}
	}

	internal interface IEngineUpdate
	{
		void EngineUpdate ();
	}
}
