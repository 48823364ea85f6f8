// Engine stand-in (not Unity): time, saved settings, input, application, drawing calls, physics,
// navigation, animation, audio and UI, each doing the plain work its callers rely on. Art, clips
// and textures are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		static float scale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static float timeScale { get { return scale; } set { scale = value; } }

		internal static void Advance (float step)
		{
			deltaTime = step * scale;
			now += deltaTime;
		}

		internal static void Reset ()
		{
			now = 0;
			scale = 1;
			deltaTime = 0;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static string GetString (string key) { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : ""; }
		public static int GetInt (string key) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : 0; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }

		public static void Save ()
		{
			if (Host.prefsFile == null)
				return;
			var lines = new List<string> ();
			foreach (var kv in values)
				lines.Add (kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
			File.WriteAllLines (Host.prefsFile, lines);
		}

		internal static void Load (string path)
		{
			values.Clear ();
			if (!File.Exists (path))
				return;
			foreach (string line in File.ReadAllLines (path)) {
				string[] parts = line.Split ('\t');
				if (parts.Length == 3)
					values [parts [0]] = parts [1] == "int" ? (object)int.Parse (parts [2]) : parts [2];
			}
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static readonly List<KeyCode> keysUp = new List<KeyCode> ();
		static readonly List<string> buttonsDown = new List<string> ();
		static readonly List<Touch> touches = new List<Touch> ();

		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains (key); }
		public static bool GetButtonDown (string button) { return buttonsDown.Contains (button); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }

		/// <summary>Host part: a key released in the next frame.</summary>
		public static void GiveKeyUp (KeyCode key) { keysUp.Add (key); }
		/// <summary>Host part: a button pressed in the next frame.</summary>
		public static void GiveButtonDown (string button) { buttonsDown.Add (button); }
		/// <summary>Host part: a touch held at this screen point until ReleaseTouches.</summary>
		public static void HoldTouch (float x, float y) { touches.Add (new Touch { position = new Vector2 (x, y) }); }
		public static void ReleaseTouches () { touches.Clear (); }

		internal static void EndFrame ()
		{
			keysUp.Clear ();
			buttonsDown.Clear ();
		}

		internal static void Clear ()
		{
			EndFrame ();
			touches.Clear ();
		}
	}

	public enum RuntimePlatform
	{
		WindowsEditor,
		Android
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Fixed at Android unless a caller assigns it, unlike Unity, where this is read-only and
		/// reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void LoadLevel (int index) { Host.RequestLoad (index); }
		public static void LoadLevel (string name) { Host.RequestLoad (Host.SceneIndex (name)); }

		public static void Quit ()
		{
			Host.Print ("Application.Quit");
			Host.quit = true;
		}

		/// <summary>Recorded and never fetched.</summary>
		public static void OpenURL (string url) { Host.Record ("Application.OpenURL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields fixed at 1280 by 720, unlike Unity, where these read-only properties report
		/// the current window or display size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;
		public static void Label (Rect position, string text) { Host.Labels.Add (text); }
		/// <summary>
		/// Always false, so no click ever registers, unlike Unity, which returns true on the frame
		/// the button is clicked.
		/// </summary>
		public static bool Button (Rect position, string text) { return false; }
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class Debug
	{
		public static void Log (object message) { Host.Print ("" + message); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>A sphere of this radius around its object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (GameObject g in Host.Objects ()) {
				var c = g.GetComponent<Collider> ();
				if (c == null || !g.activeInHierarchy)
					continue;
				Vector3 oc = origin - g.transform.position;
				float b = Vector3.Dot (oc, d), cc = oc.sqrMagnitude - c.radius * c.radius;
				float disc = b * b - cc;
				if (cc <= 0 || disc < 0)
					continue;
				float t = -b - (float)Math.Sqrt (disc);
				if (t >= 0 && t < best) {
					best = t;
					hit.point = origin + d * t;
					hit.normal = (hit.point - g.transform.position).normalized;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
		public Vector3 position { get { return transform.position; } }
		public void MovePosition (Vector3 position) { transform.position = position; }
	}

	/// <summary>Moves its object in a straight line toward the destination, stopping within
	/// stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour, IEngineUpdate
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		bool stopped, hasPath;
		Vector3 target;

		public Vector3 destination { get { return target; } set { target = value; hasPath = true; } }
		public void Stop (bool stopUpdates) { stopped = true; }
		public void Resume () { stopped = false; }

		void IEngineUpdate.EngineUpdate ()
		{
			if (enabled && hasPath && !stopped && Vector3.Distance (transform.position, target) > stoppingDistance)
				transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		public float speed = 1;
		internal float time;
		internal bool playing;
	}

	/// <summary>Plays one clip at a time; a clip stops after its length at its speed unless its
	/// wrap mode holds it.</summary>
	public class Animation : Behaviour, IEngineUpdate
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		internal override void ResetCopy ()
		{
			var copies = new Dictionary<string, AnimationState> ();
			foreach (var kv in states)
				copies [kv.Key] = new AnimationState { clip = kv.Value.clip, speed = kv.Value.speed };
			states = copies;
		}

		public void AddClip (AnimationClip clip, string newName) { states [newName] = new AnimationState { clip = clip }; }

		public AnimationState this [string name] { get { AnimationState s; return states.TryGetValue (name, out s) ? s : null; } }

		/// <summary>
		/// The mode is ignored and every other clip stops, unlike Unity, where StopSameLayer stops
		/// only clips on the same layer.
		/// </summary>
		public bool Play (string name, PlayMode mode)
		{
			AnimationState s = this [name];
			if (s == null)
				return false;
			foreach (AnimationState other in states.Values)
				other.playing = false;
			s.playing = true;
			s.time = 0;
			return true;
		}

		/// <summary>
		/// fadeLength and mode are ignored and the clip starts at once with no blend, unlike Unity,
		/// which fades the weights over fadeLength.
		/// </summary>
		public void CrossFade (string name, float fadeLength, PlayMode mode)
		{
			AnimationState s = this [name];
			if (s != null && !s.playing)
				Play (name, mode);
		}

		public bool IsPlaying (string name)
		{
			AnimationState s = this [name];
			return s != null && s.playing;
		}

		void IEngineUpdate.EngineUpdate ()
		{
			foreach (AnimationState s in states.Values)
				if (s.playing) {
					s.time += Time.deltaTime * s.speed;
					WrapMode w = s.clip.wrapMode;
					if (s.time >= s.clip.length && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever)
						s.playing = false;
				}
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	/// <summary>Plays nothing; keeps the names of the clips it was asked to play.</summary>
	public class AudioSource : Behaviour
	{
		public List<string> played = new List<string> ();

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			played.Add (clip == null ? "" : clip.name);
		}

		internal override void ResetCopy () { played = new List<string> (); }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class Camera : Behaviour
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();

		internal override void ResetCopy () { material = new Material { mainTexture = material.mainTexture }; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}
