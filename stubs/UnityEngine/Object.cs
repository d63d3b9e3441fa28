// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, Transform): live scene
// objects found by name and tag, prefabs kept outside the scene, Unity's null for destroyed objects.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Destroy only queues the object for the frame's end; after that, ==, != and the bool
	/// conversion treat it as null while Equals still compares references, and a component counts
	/// as destroyed with its GameObject.
	/// </summary>
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Dead { get { return destroyed; } }

		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.Dead; }

		public static bool operator == (Object a, Object b)
		{
			bool aliveA = Alive (a), aliveB = Alive (b);
			return aliveA && aliveB ? ReferenceEquals (a, b) : aliveA == aliveB;
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive (o); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static Object Instantiate (Object original) { return Engine.Instantiate ((GameObject)original, null, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate ((GameObject)original, position, rotation);
		}

		public static void Destroy (Object obj) { Engine.DestroyLater (obj); }
		public static void Destroy (Object obj, float t) { Engine.DestroyLater (obj, t); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, where Unity throws on setting a tag the project
		/// does not define.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool prefab, kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			// Awake and OnEnable do not run during this call, as they do in Unity; the component
			// waits in Engine.toAwake until a scene is next built.
			Engine.toAwake.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		/// <summary>
		/// A name with '/' is matched whole here, where Unity reads it as a path in the hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.FirstOrDefault (g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.objects.Where (g => g.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		// Unity keeps this on Behaviour, Renderer and Collider2D; one field serves them all here
		public bool enabled = true;

		internal override bool Dead { get { return destroyed || gameObject.destroyed; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Camera camera { get { return gameObject.camera; } }

		// what the screen listing says of this component, or null
		internal virtual string Describe () { return enabled ? null : GetType ().Name + " off"; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		// a child keeps its place relative to its parent (the parent's scale and rotation are left out)
		public Vector3 position
		{
			get { return ReferenceEquals (parentTransform, null) ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = ReferenceEquals (parentTransform, null) ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				if (!ReferenceEquals (parentTransform, null)) parentTransform.children.Remove (this);
				parentTransform = value;
				if (!ReferenceEquals (value, null)) value.children.Add (this);
				position = p;
				if (!ReferenceEquals (value, null) && value.gameObject.prefab) Engine.Prefab (gameObject);
			}
		}

		public void Translate (float x, float y, float z) { position = position + new Vector3 (x, y, z); }
		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler (x, y, z); }
	}
}
