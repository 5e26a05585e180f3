// Stand-in for the Unity engine's built-in components: audio, renderers, Animator, Camera, colliders, rigidbodies and Physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Plays a clip for its length of game time and prints "[sound] <clip>"; a muted source is heard by nobody, so it prints nothing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, spatialBlend, time;
		public bool mute, loop, playOnAwake = true;
		float until = -1;
		public bool isPlaying { get { return until >= 0 && (loop || Time.time < until); } }
		public void Play() { Sound(clip); until = clip == null ? -1 : Time.time + clip.length / Math.Max(pitch, 0.01f); }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
		/// <summary>
		/// volumeScale is ignored and the length is not divided by pitch, unlike Unity, which
		/// scales the shot by volumeScale and plays it at the source's pitch.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) { Sound(c); if (c != null) until = Math.Max(until, Time.time + c.length); }
		public void Stop() { until = -1; }
		/// <summary>
		/// Pause forgets the place just as Stop does, while Unity keeps it so that UnPause can
		/// resume.
		/// </summary>
		public void Pause() { until = -1; }
		void Sound(AudioClip c) { if (c != null && !mute && volume > 0) Engine.Print("[sound] " + c.name); }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Material : Object { public Shader shader; }

	public class Renderer : Behaviour
	{
		public Material material = new Material();
		public int sortingOrder;
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public bool loop;
		public List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	// States are the clips the scene gives it (AddClip); the playing clip sends its events by name to its object, as Unity's do.
	public class Animator : MonoBehaviour
	{
		List<AnimationClip> clips = new List<AnimationClip>();
		AnimationClip current;
		float at;
		public void AddClip(AnimationClip clip, bool isDefault = false) { clips.Add(clip); if (isDefault) { current = clip; at = 0; } }
		public void Play(string stateName) { Play(stateName, -1, 0); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			// A state name with no clip gets an empty clip of that name, while Unity warns and
			// keeps the current state.
			current = clips.FirstOrDefault(c => c.name == stateName) ?? new AnimationClip { name = stateName };
			at = normalizedTime * current.length;
			Fire(-1, at);
		}
		void Update()
		{
			if (current == null) return;
			float from = at;
			at += Time.deltaTime;
			if (current.loop && current.length > 0 && at >= current.length) { Fire(from, current.length); at -= current.length; from = -1; }
			Fire(from, at);
		}
		void Fire(float from, float to)
		{
			AnimationClip clip = current;
			foreach (AnimationEvent e in clip.events.ToList())
				if (e.time > from && e.time <= to && clip == current)
					gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Any camera found counts, while Unity returns the first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
		/// <summary>
		/// Both conversions return the point unchanged, while Unity applies the camera's
		/// projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(Abs(transform.lossyScale), size)); } }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset = Vector2.zero;
		public virtual Bounds bounds { get { return new Bounds(transform.TransformPoint(offset), Collider.Abs(transform.lossyScale)); } }
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(offset), Vector3.Scale(Collider.Abs(transform.lossyScale), new Vector3(size.x, size.y, 1))); } }
	}
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(offset), Collider.Abs(transform.lossyScale) * (2 * radius)); } }
	}

	public class Rigidbody : Component { }
	public class Rigidbody2D : Component { }

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}
	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
		public Vector3 point { get; internal set; }
	}

	// Contacts as Unity reports them: a pair of enabled colliders that meet, one of them with a rigidbody, gets enter and exit messages.
	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
		{
			// direction is ignored, and a hit is any enabled collider whose bounds hold the
			// origin, while Unity casts a ray along direction.
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled && c.bounds.Contains(origin))
				.Select(c => new RaycastHit { collider = c, point = origin }).ToArray();
		}

		internal static bool Over(GameObject go, Vector3 point)
		{
			var c3 = go.GetComponent<Collider>(); var c2 = go.GetComponent<Collider2D>();
			if (c3 == null && c2 == null) return true;
			return (c3 != null && c3.bounds.Contains(point)) || (c2 != null && c2.bounds.Contains(point));
		}

		internal static void Step(HashSet<Tuple<Object, Object>> contacts)
		{
			// Overlap is tested on axis-aligned bounds boxes, so a circle counts as its square,
			// and only Enter and Exit are sent, while Unity tests the true shapes and also sends
			// Stay messages.
			var now = new HashSet<Tuple<Object, Object>>();
			Collider[] c3 = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();
			Collider2D[] c2 = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
			for (int i = 0; i < c3.Length; i++)
				for (int j = i + 1; j < c3.Length; j++)
					if (c3[i].gameObject != c3[j].gameObject && (Body(c3[i]) || Body(c3[j])) && c3[i].bounds.Intersects(c3[j].bounds)) now.Add(Tuple.Create((Object)c3[i], (Object)c3[j]));
			for (int i = 0; i < c2.Length; i++)
				for (int j = i + 1; j < c2.Length; j++)
					if (c2[i].gameObject != c2[j].gameObject && (Body(c2[i]) || Body(c2[j])) && c2[i].bounds.Intersects(c2[j].bounds)) now.Add(Tuple.Create((Object)c2[i], (Object)c2[j]));
			foreach (var pair in now.Where(p => !contacts.Contains(p)).ToList()) Send(pair, "Enter");
			foreach (var pair in contacts.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToList()) Send(pair, "Exit");
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static bool Body(Component c) { return c.GetComponent<Rigidbody>() != null || c.GetComponent<Rigidbody2D>() != null; }

		static void Send(Tuple<Object, Object> pair, string phase)
		{
			var a = (Component)pair.Item1; var b = (Component)pair.Item2;
			bool trigger = a is Collider ? ((Collider)a).isTrigger || ((Collider)b).isTrigger : ((Collider2D)a).isTrigger || ((Collider2D)b).isTrigger;
			if (a is Collider)
			{
				if (trigger) { a.SendMessage("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver); b.SendMessage("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver); }
				else { a.SendMessage("OnCollision" + phase, new Collision { collider = (Collider)b }, SendMessageOptions.DontRequireReceiver); b.SendMessage("OnCollision" + phase, new Collision { collider = (Collider)a }, SendMessageOptions.DontRequireReceiver); }
			}
			else
			{
				if (trigger) { a.SendMessage("OnTrigger" + phase + "2D", b, SendMessageOptions.DontRequireReceiver); b.SendMessage("OnTrigger" + phase + "2D", a, SendMessageOptions.DontRequireReceiver); }
				else { a.SendMessage("OnCollision" + phase + "2D", new Collision2D { collider = (Collider2D)b }, SendMessageOptions.DontRequireReceiver); b.SendMessage("OnCollision" + phase + "2D", new Collision2D { collider = (Collider2D)a }, SendMessageOptions.DontRequireReceiver); }
			}
		}
	}
}
