// Stand-in for Unity's static services: time, input, screen, application, saved settings, console,
// layers and 2D ray casts, immediate-mode GUI, and the coroutine yields.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	// The host sets what the player does: axes, buttons pressed this frame, the mouse.
	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<string> buttonsDown = new HashSet<string> ();
		internal static bool mouseDown, mouseUp;

		public static Vector3 mousePosition { get; internal set; }

		public static float GetAxis (string axisName) { float v; return axes.TryGetValue (axisName, out v) ? v : 0; }
		public static bool GetButtonDown (string buttonName) { return buttonsDown.Contains (buttonName); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
	}

	public static class Screen
	{
		public static int width { get { return 390; } }
		public static int height { get { return 693; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return false; } }

		public static void LoadLevel (string name) { Engine.LoadLater (Engine.sceneNames.IndexOf (name)); }
		public static void LoadLevel (int index) { Engine.LoadLater (index); }
		public static void Quit () { Engine.quit = true; }
	}

	// Kept in memory; the host loads them from a file at start and writes them back at the end.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
		internal static Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static int GetInt (string key, int defaultValue = 0) { int v; return ints.TryGetValue (key, out v) ? v : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { string v; return strings.TryGetValue (key, out v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { strings.Remove (key); ints[key] = value; }
		public static void SetString (string key, string value) { ints.Remove (key); strings[key] = value; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public struct LayerMask
	{
		int mask;

		public static implicit operator int (LayerMask m) { return m.mask; }
		public static implicit operator LayerMask (int i) { return new LayerMask { mask = i }; }

		// the game's layers, as its project settings number them
		public static int NameToLayer (string layerName)
		{
			return Array.IndexOf (new[] { "Default", "", "", "", "", "", "", "", "brick", "Walls", "metalBrick", "GUI" }, layerName);
		}
	}

	public struct Ray2D { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		internal float distance;

		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			return RaycastAll (origin, direction, distance, layerMask).FirstOrDefault ();
		}

		// enabled box colliders on the mask's layers, nearest first; a ray that starts inside a box hits it
		public static RaycastHit2D[] RaycastAll (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 d = direction.normalized;
			List<RaycastHit2D> hits = new List<RaycastHit2D> ();
			foreach (GameObject go in Engine.objects) {
				BoxCollider2D box = go.GetComponent<BoxCollider2D> ();
				if ((layerMask & (1 << go.layer)) == 0 || !box || !box.enabled) continue;
				Vector3 c = go.transform.position;
				float hx = box.size.x * Math.Abs (go.transform.localScale.x) / 2, hy = box.size.y * Math.Abs (go.transform.localScale.y) / 2;
				float near = 0, far = distance;
				if (Slab (origin.x, d.x, c.x - hx, c.x + hx, ref near, ref far) && Slab (origin.y, d.y, c.y - hy, c.y + hy, ref near, ref far))
					hits.Add (new RaycastHit2D { collider = box, point = origin + d * near, distance = near });
			}
			return hits.OrderBy (h => h.distance).ToArray ();
		}

		static bool Slab (float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs (d) < 1E-06f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max (near, Math.Min (t1, t2));
			far = Math.Min (far, Math.Max (t1, t2));
			return near <= far;
		}
	}

	// What the game draws with GUI and GUILayout is kept for the frame; a button is true when the host clicks its label.
	public static class GUI
	{
		public static GUISkin skin;

		public static void Label (Rect position, string text) { Engine.labels.Add (text); }
	}

	public static class GUILayout
	{
		public static void BeginArea (Rect screenRect) { }
		public static void EndArea () { }
		public static void FlexibleSpace () { }

		public static bool Button (string text)
		{
			Engine.labels.Add (text);
			return Input.mouseDown && Engine.clickedLabel == text;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal bool done;
	}
}
