// Stand-in for Unity's built-in components and assets (sound, animation, pictures, camera, 2D bodies and
// colliders). Nothing is played or drawn: each keeps what was last set, for the screen listing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Describe gives each component's part of its Engine.Show line, and null leaves it out; clip
	/// lengths and forces take fixed or simplified values here.
	/// </summary>
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop or Pause, even past the end of a clip that does not
		/// loop, where Unity turns it false when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void Pause () { isPlaying = false; }

		internal override string Describe ()
		{
			return isPlaying && clip ? string.Format ("playing {0} (volume {1:0.##})", clip.name, volume) : null;
		}
	}

	public class Animation : Component
	{
		const float clipLength = 0.5f;
		string last;
		float playedAt;

		public bool isPlaying { get { return last != null && Time.time - playedAt < clipLength; } }
		public AnimationState this[string name] { get { return new AnimationState { length = clipLength }; } }

		public void Play (string animation)
		{
			last = animation;
			playedAt = Time.time;
		}

		internal override string Describe () { return last == null ? null : "animation " + last; }
	}

	public class AnimationState
	{
		public float length;
	}

	// A trigger may carry an event: the method that it sends to its object when it plays, as an animation clip does.
	public class Animator : Component
	{
		public Dictionary<string, string> events = new Dictionary<string, string> ();
		string last;
		Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetTrigger (string name)
		{
			last = name;
			string method;
			if (events.TryGetValue (name, out method)) Engine.SendToObject (gameObject, method);
		}

		public void SetFloat (string name, float value) { floats[name] = value; }

		internal override string Describe ()
		{
			IEnumerable<string> parts = floats.Select (f => string.Format ("{0} {1:0.##}", f.Key, f.Value));
			if (last != null) parts = new[] { "trigger " + last }.Concat (parts);
			return parts.Any () ? string.Join (", ", parts) : null;
		}
	}

	public class Material
	{
		public Color color = Color.white;
		internal Texture texture;

		public void SetTexture (string propertyName, Texture texture) { this.texture = texture; }
		internal Material Clone () { return (Material)MemberwiseClone (); }
	}

	public class Renderer : Component
	{
		Material ownMaterial;

		public Material material { get { return ownMaterial ?? (ownMaterial = new Material ()); } }

		internal override string Describe ()
		{
			string s = ownMaterial != null && ownMaterial.texture ? "texture " + ownMaterial.texture.name : null;
			return enabled ? s : "hidden";
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		internal override string Describe ()
		{
			string s = sprite ? "sprite " + sprite.name : null;
			return enabled ? s : "hidden";
		}
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;

		internal override string Describe ()
		{
			string s = "texture " + (texture ? texture.name : "none") + " " + pixelInset;
			return enabled ? s : s + " off";
		}
	}

	public class GUIText : Component
	{
		public string text = "";
		public int fontSize;

		internal override string Describe () { return string.Format ("text \"{0}\" size {1}", text, fontSize); }
	}

	public class Camera : Component
	{
		public float aspect = 1f;

		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag ("MainCamera"); return go ? go.camera : null; }
		}

		// the screen and the world share their coordinates here
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }

		internal override string Describe () { return string.Format ("aspect {0:0.####}", aspect); }
	}

	public class Rigidbody2D : Component
	{
		bool kinematic;
		public Vector2 velocity;

		// a kinematic body is held in place: it keeps no velocity and takes no force
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) velocity = new Vector2 (0, 0); }
		}

		public void AddForce (Vector2 force)
		{
			// Velocity grows at once by force/60 with mass ignored, where Unity adds force times
			// the physics step divided by mass.
			if (!kinematic) velocity = velocity + force / 60f;
		}

		internal override string Describe () { return "velocity " + velocity; }
	}

	public class Collider2D : Component
	{
		internal override string Describe () { return enabled ? null : "collider off"; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D
	{
		public Collider2D collider { get; private set; }
		public Transform transform { get; private set; }

		internal Collision2D (GameObject other)
		{
			collider = other.collider2D;
			transform = other.transform;
		}
	}
}
