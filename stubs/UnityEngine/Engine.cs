// Stand-in for the Unity player itself: scenes, the frame loop, messages, coroutines, cloning and the
// end-of-frame work. Engine is the one public driver: the example and the tests add the scenes, start
// the first, run frames and deliver what the player does (clicks, buttons, axes, contacts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Component> toAwake = new List<Component> ();
		internal static List<string> sceneNames = new List<string> ();
		internal static List<string> labels = new List<string> ();
		internal static string clickedLabel;
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static List<MonoBehaviour> toStart = new List<MonoBehaviour> ();
		static int startInsert = -1;
		static List<Object> toDestroy = new List<Object> ();
		static List<KeyValuePair<float, Object>> toDestroyAt = new List<KeyValuePair<float, Object>> ();
		static int levelToLoad = -1;
		static List<Routine> routines = new List<Routine> ();
		static int frameCount;
		static GameObject hovered;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		public static bool quit;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle = new Coroutine ();
			public Coroutine waitFor;
			public float until;
			public int frame;
		}

		// A scene, in build order, and the code that makes its objects.
		public static void AddScene (string name, Action build)
		{
			if (!builders.ContainsKey (name)) sceneNames.Add (name);
			builders[name] = build;
		}

		// Takes an object made by scene code out of the scene: it is then a prefab, for Instantiate only.
		public static void Prefab (GameObject root)
		{
			root.prefab = true;
			objects.Remove (root);
			foreach (Transform child in root.transform.children) Prefab (child.gameObject);
		}

		// Clears the world and opens the first scene; the game starts on the next frame.
		public static void Start (string scene)
		{
			foreach (GameObject go in objects.ToList ()) DestroyNow (go);
			toStart.Clear (); toDestroy.Clear (); toDestroyAt.Clear (); routines.Clear (); labels.Clear ();
			Input.axes.Clear (); Input.buttonsDown.Clear ();
			Input.mouseDown = Input.mouseUp = false;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1f;
			levelToLoad = -1;
			frameCount = 0;
			quit = false;
			hovered = null;
			GoogleMobileAds.Api.BannerView.showing = false;
			Build (scene);
		}

		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			RunStarts ();
			// FixedUpdate runs once per frame here, where Unity runs it as many times as fixed
			// steps fit the frame's time; like Unity, it skips it while timeScale is 0.
			if (Time.timeScale > 0) Broadcast ("FixedUpdate");
			Broadcast ("Update");
			foreach (Routine r in routines.ToList ()) {
				if (r.handle.done || r.frame == frameCount || r.until > Time.time + 1E-04f) continue;
				if (r.owner.Dead) r.handle.done = true;
				else if (r.waitFor == null || r.waitFor.done) Step (r);
			}
			routines.RemoveAll (r => r.handle.done);
			labels.Clear ();
			Broadcast ("OnGUI");
			Input.buttonsDown.Clear ();
			Input.mouseDown = Input.mouseUp = false;
			clickedLabel = null;
			foreach (KeyValuePair<float, Object> p in toDestroyAt.Where (p => p.Key <= Time.time + 1E-04f).ToList ()) {
				toDestroyAt.Remove (p);
				toDestroy.Add (p.Value);
			}
			while (toDestroy.Count > 0) {
				Object o = toDestroy[0];
				toDestroy.RemoveAt (0);
				DestroyNow (o);
			}
			if (levelToLoad >= 0) Load ();
		}

		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds * 60); i > 0 && !quit; i--) Frame ();
		}

		// The live object of that name; "NAME#k" is the k-th of them.
		public static GameObject Find (string name)
		{
			int k = 1, hash = name.LastIndexOf ('#');
			if (hash > 0 && int.TryParse (name.Substring (hash + 1), out k)) name = name.Substring (0, hash);
			return objects.Where (g => g.name == name).Skip (k - 1).FirstOrDefault ();
		}

		public static void Hover (GameObject go)
		{
			MoveMouse (go);
			Frame ();
		}

		// Mouse onto the object, button down there with OnMouseDown (a disabled GUITexture takes no click),
		// then the button up on the next frame.
		public static void Click (GameObject go)
		{
			MoveMouse (go);
			Input.mouseDown = true;
			if (!go.guiTexture || go.guiTexture.enabled) SendToObject (go, "OnMouseDown");
			Frame ();
			// No OnMouseUp or OnMouseUpAsButton is sent, though Unity sends them when the button
			// is released over the object.
			Input.mouseUp = true;
			Frame ();
		}

		// A click on a label that the game draws with GUILayout.Button; false if none shows that label.
		public static bool ClickLabel (string label)
		{
			if (!labels.Contains (label)) return false;
			clickedLabel = label;
			Input.mouseDown = true;
			Frame ();
			Input.mouseUp = true;
			Frame ();
			return true;
		}

		public static void Press (string button)
		{
			Input.buttonsDown.Add (button);
			Frame ();
		}

		public static void Axis (string axis, float value)
		{
			Input.axes[axis] = value;
			Frame ();
		}

		// a and b collide
		public static void Hit (GameObject a, GameObject b)
		{
			SendToObject (a, "OnCollisionEnter2D", new Collision2D (b));
			SendToObject (b, "OnCollisionEnter2D", new Collision2D (a));
			Frame ();
		}

		// a enters b's trigger
		public static void Touch (GameObject a, GameObject b)
		{
			SendToObject (a, "OnTriggerEnter2D", b.collider2D);
			SendToObject (b, "OnTriggerEnter2D", a.collider2D);
			Frame ();
		}

		// a leaves b's trigger
		public static void Leave (GameObject a, GameObject b)
		{
			SendToObject (a, "OnTriggerExit2D", b.collider2D);
			SendToObject (b, "OnTriggerExit2D", a.collider2D);
			Frame ();
		}

		// The screen: scene, time, banner, then each live object with what it shows.
		public static string Show ()
		{
			StringBuilder sb = new StringBuilder ();
			sb.AppendFormat ("scene {0}, time {1:0.00}, time scale {2}, banner {3}\n", Application.loadedLevelName, Time.time,
				Time.timeScale, GoogleMobileAds.Api.BannerView.showing ? "shown" : "hidden");
			foreach (GameObject go in objects) {
				int depth = 0;
				for (Transform t = go.transform.parent; !ReferenceEquals (t, null); t = t.parent) depth++;
				sb.Append (new string (' ', 2 * depth)).Append (go.name);
				if (go.tag != "Untagged") sb.Append (" [").Append (go.tag).Append (']');
				sb.Append (' ').Append (go.transform.position);
				foreach (string s in go.components.Select (c => c.Describe ()).Where (s => s != null)) sb.Append (", ").Append (s);
				sb.Append ('\n');
			}
			foreach (string label in labels) sb.Append ("label \"").Append (label).Append ("\"\n");
			return sb.ToString ();
		}

		// PlayerPrefs as a file of lines "key = 1" or "key = "text"".
		public static void LoadPrefs (string path)
		{
			PlayerPrefs.ints.Clear ();
			PlayerPrefs.strings.Clear ();
			if (!File.Exists (path)) return;
			foreach (string line in File.ReadAllLines (path)) {
				int eq = line.IndexOf ('=');
				if (eq < 0) continue;
				string key = line.Substring (0, eq).Trim (), value = line.Substring (eq + 1).Trim ();
				int i;
				if (value.Length > 1 && value[0] == '"' && value[value.Length - 1] == '"') PlayerPrefs.strings[key] = value.Substring (1, value.Length - 2);
				else if (int.TryParse (value, out i)) PlayerPrefs.ints[key] = i;
			}
		}

		public static string Prefs ()
		{
			return string.Concat (PlayerPrefs.ints.Select (p => p.Key + " = " + p.Value + "\n")
				.Concat (PlayerPrefs.strings.Select (p => p.Key + " = \"" + p.Value + "\"\n")).OrderBy (l => l, StringComparer.Ordinal));
		}

		public static void SavePrefs (string path) { File.WriteAllText (path, Prefs ()); }

		internal static void LoadLater (int index) { levelToLoad = index; }
		internal static void DestroyLater (Object o) { toDestroy.Add (o); }
		internal static void DestroyLater (Object o, float t) { toDestroyAt.Add (new KeyValuePair<float, Object> (Time.time + t, o)); }

		static void Build (string scene)
		{
			Application.loadedLevelName = scene;
			builders[scene] ();
			List<Component> made = toAwake.ToList ();
			toAwake.Clear ();
			foreach (Component c in made) if (!c.gameObject.prefab && !c.Dead) Wake (c);
		}

		// The frame's end: every object not kept goes, the scene is built, OnLevelWasLoaded to all, then Start.
		static void Load ()
		{
			int index = levelToLoad;
			levelToLoad = -1;
			foreach (GameObject go in objects.Where (g => ReferenceEquals (g.transform.parent, null) && !g.kept).ToList ()) DestroyNow (go);
			Build (sceneNames[index]);
			foreach (GameObject go in objects.ToList ()) SendToObject (go, "OnLevelWasLoaded", index);
			RunStarts ();
		}

		internal static GameObject Instantiate (GameObject original, Vector3? position, Quaternion? rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<KeyValuePair<Component, Component>> made = new List<KeyValuePair<Component, Component>> ();
			GameObject clone = CloneTree (original, null, map, made);
			clone.name = original.name + "(Clone)";
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			foreach (KeyValuePair<Component, Component> p in made) CopyFields (p.Value, p.Key, map);
			foreach (KeyValuePair<Component, Component> p in made) Wake (p.Value);
			return clone;
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> made)
		{
			GameObject go = new GameObject (source.name) { tag = source.tag, layer = source.layer };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				Component copy = (Component)Activator.CreateInstance (c.GetType (), true);
				copy.gameObject = go;
				go.components.Add (copy);
				map[c] = copy;
				made.Add (new KeyValuePair<Component, Component> (c, copy));
			}
			foreach (Transform child in source.transform.children) CloneTree (child.gameObject, go.transform, map, made);
			return go;
		}

		// As Unity copies a clone's serialized fields: a script's public fields, all of a built-in component's;
		// references into the original's hierarchy go to the clone's own parts.
		static void CopyFields (Component copy, Component source, Dictionary<Object, Object> map)
		{
			bool builtIn = source.GetType ().Namespace == "UnityEngine";
			copy.enabled = source.enabled;
			for (Type t = source.GetType (); t != typeof (Component) && t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (source);
					// Private fields marked SerializeField are not copied here, though Unity
					// copies them into a clone.
					if (!builtIn && !f.IsPublic) continue;
					if (v is Object) f.SetValue (copy, map.ContainsKey ((Object)v) ? map[(Object)v] : v);
					else if (v is Material) f.SetValue (copy, ((Material)v).Clone ());
					else if (v == null || v is string || f.FieldType.IsValueType) f.SetValue (copy, v);
					else if (v is Array && Serialized (f.FieldType.GetElementType ())) {
						Array a = (Array)((Array)v).Clone ();
						for (int i = 0; i < a.Length; i++) if (a.GetValue (i) is Object && map.ContainsKey ((Object)a.GetValue (i))) a.SetValue (map[(Object)a.GetValue (i)], i);
						f.SetValue (copy, a);
					}
					else if (v is IList && f.FieldType.IsGenericType && Serialized (f.FieldType.GetGenericArguments ()[0]))
						f.SetValue (copy, Activator.CreateInstance (f.FieldType, v));
					else if (builtIn) f.SetValue (copy, v);
				}
			}
		}

		static bool Serialized (Type t) { return t.IsValueType || t == typeof (string) || typeof (Object).IsAssignableFrom (t); }

		// Awake and OnEnable now; Start before the first Update, or right after the Start that made it.
		static void Wake (Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			Send (mb, "Awake");
			// OnEnable goes even to a disabled script here; Unity sends it only to enabled ones.
			Send (mb, "OnEnable");
			if (startInsert >= 0) toStart.Insert (startInsert++, mb);
			else toStart.Add (mb);
		}

		static void RunStarts ()
		{
			while (toStart.Count > 0) {
				MonoBehaviour mb = toStart[0];
				toStart.RemoveAt (0);
				if (mb.Dead) continue;
				startInsert = 0;
				mb.started = true;
				// Start goes even to a disabled script here; Unity holds it back until the script
				// is first enabled.
				Send (mb, "Start");
				startInsert = -1;
			}
		}

		static void DestroyNow (Object o)
		{
			GameObject go = o as GameObject;
			if (o.Dead) return;
			if (go == null) {
				// A component destroyed alone gets no OnDisable here, unlike in Unity.
				o.destroyed = true;
				((Component)o).gameObject.components.Remove ((Component)o);
				return;
			}
			foreach (Transform child in go.transform.children.ToList ()) DestroyNow (child.gameObject);
			// Only OnDisable is sent; Unity also sends OnDestroy to each script being destroyed.
			foreach (Component c in go.components.ToList ()) Send (c, "OnDisable");
			go.destroyed = true;
			objects.Remove (go);
			if (!ReferenceEquals (go.transform.parent, null)) go.transform.parent.children.Remove (go.transform);
			if (ReferenceEquals (hovered, go)) hovered = null;
		}

		static void MoveMouse (GameObject go)
		{
			if (!ReferenceEquals (hovered, go)) {
				if (hovered) SendToObject (hovered, "OnMouseExit");
				SendToObject (go, "OnMouseEnter");
				hovered = go;
			}
			Input.mousePosition = go.transform.position;
		}

		static void Broadcast (string message)
		{
			foreach (GameObject go in objects.ToList ())
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToList ())
					if (mb.started && mb.enabled && !mb.Dead) Send (mb, message);
		}

		internal static void SendToObject (GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToList ()) Send (c, message, args);
		}

		// The message goes to the most derived declaration of that name, at any access level, with or
		// without its argument. An exception is written to the console and the game goes on, as in Unity.
		static void Send (Component c, string message, params object[] args)
		{
			if (!(c is MonoBehaviour)) return;
			string key = c.GetType ().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = c.GetType (); m == null && t != typeof (MonoBehaviour); t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == message);
				methods[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e) {
				Report (e.InnerException, c.GetType ().Name + "." + message);
			}
		}

		static void Report (Exception e, string where)
		{
			Debug.LogError (e.GetType ().Name + ": " + e.Message + " (in " + where + ")");
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			Step (r);
			if (!r.handle.done) routines.Add (r);
			return r.handle;
		}

		// Runs the coroutine to its next yield: seconds of game time, another coroutine, or one frame.
		static void Step (Routine r)
		{
			r.frame = frameCount;
			try {
				if (!r.body.MoveNext ()) { r.handle.done = true; return; }
			}
			catch (Exception e) {
				r.handle.done = true;
				Report (e, r.owner.GetType ().Name + " coroutine");
				return;
			}
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			r.until = w != null ? Time.time + w.seconds : 0;
			r.waitFor = r.body.Current as Coroutine;
		}
	}
}
