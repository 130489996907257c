// Stand-in for the Unity engine: the built-in components that the game's scripts call (camera,
// audio, animator, sprites, particles, UI Text) and a plain 2D physics of falling boxes.
// Nothing is drawn or heard; each keeps the state that the scripts read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get { return Engine.objects.Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		/// <summary>A pixel of the Screen, through the viewport rect, to the world.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 pixel) {
			float vx = (pixel.x / Screen.width - rect.x) / rect.width;
			float vy = (pixel.y / Screen.height - rect.y) / rect.height;
			float aspect = rect.width * Screen.width / (rect.height * Screen.height);
			return transform.position + new Vector3 ((vx * 2 - 1) * orthographicSize * aspect, (vy * 2 - 1) * orthographicSize);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		float _end = -1;

		public bool isPlaying {
			get { return Time.time < _end; }
		}

		/// <summary>Plays the clip for its length at this pitch.</summary>
		public void Play () {
			_end = clip == null ? -1 : Time.time + clip.length / Math.Abs (pitch);
		}

		public void Stop () {
			_end = -1;
		}

		public void PlayOneShot (AudioClip clip) {
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> _bools = new Dictionary<string, bool> ();
		public readonly Dictionary<string, int> triggers = new Dictionary<string, int> ();

		public bool GetBool (string name) {
			return _bools.TryGetValue (name, out var b) && b;
		}

		public void SetBool (string name, bool value) {
			_bools [name] = value;
		}

		public void SetTrigger (string name) {
			triggers [name] = triggers.GetValueOrDefault (name) + 1;
		}
	}

	public class SpriteRenderer : Behaviour {
		public Color color = Color.white;
	}

	/// <summary>Plays for its duration from the moment its object appears.</summary>
	public class ParticleSystem : Component {
		public float duration = 1;
		float _start;

		public bool isPlaying {
			get { return Time.time - _start < duration; }
		}

		internal override void Appear () {
			_start = Time.time;
		}
	}

	public class Rigidbody2D : Component {
		internal float fallSpeed;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	/// <summary>A box of size times its object's scale, centred on the object.</summary>
	public class BoxCollider2D : Collider2D {
		public Vector3 size = new Vector3 (1, 1);

		internal Vector3 Half {
			get { return new Vector3 (Math.Abs (size.x * transform.lossyScale.x) / 2, Math.Abs (size.y * transform.lossyScale.y) / 2); }
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	/// <summary>
	/// A Rigidbody2D falls while no collider of its own stands on a solid one, rests while one does, and
	/// is lifted onto a lower solid that it overlaps less deeply in height than in width. First touches send OnCollisionEnter2D, leaving a trigger
	/// sends OnTriggerExit2D, to each collider's object and to the object of its Rigidbody2D.
	/// </summary>
	static class Physics2D {
		const float gravity = 400, epsilon = 0.01f;
		static HashSet<(BoxCollider2D, BoxCollider2D)> _touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
		static HashSet<(BoxCollider2D, BoxCollider2D)> _inside = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
		static Dictionary<BoxCollider2D, Rigidbody2D> _body;
		static HashSet<(GameObject, GameObject, string)> _sent;

		static (float, float) Gaps (BoxCollider2D a, BoxCollider2D b) {
			Vector3 d = a.transform.position - b.transform.position, h = a.Half + b.Half;
			return (Math.Abs (d.x) - h.x, Math.Abs (d.y) - h.y);
		}

		internal static void Step () {
			var live = Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).ToList ();
			var all = live.OfType<BoxCollider2D> ().Where (c => c.enabled).ToList ();
			_body = all.ToDictionary (c => c, c => c.GetComponentInParent<Rigidbody2D> ());
			_sent = new HashSet<(GameObject, GameObject, string)> ();
			var solid = all.Where (c => !c.isTrigger).ToList ();
			foreach (var rb in live.OfType<Rigidbody2D> ()) {
				float lift = 0, drop = float.MaxValue;
				bool touch = false;
				foreach (var c in solid.Where (c => _body [c] == rb))
					foreach (var s in solid.Where (s => _body [s] != rb)) {
						var (gx, gy) = Gaps (c, s);
						float bottom = c.transform.position.y - c.Half.y, top = s.transform.position.y + s.Half.y;
						if (gx < gy && gy < 0 && s.transform.position.y < c.transform.position.y)
							lift = Math.Max (lift, top - bottom);
						touch |= gx < 0 && Math.Abs (bottom - top) <= epsilon;
						if (gx < 0 && bottom >= top - epsilon)
							drop = Math.Min (drop, Math.Max (0, bottom - top));
					}
				if (touch || lift > 0)
					rb.fallSpeed = 0;
				else
					rb.fallSpeed += gravity * Time.deltaTime;
				rb.transform.position += new Vector3 (0, lift - Math.Min (drop, rb.fallSpeed * Time.deltaTime));
			}
			var touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			var inside = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					var (a, b) = (all [i], all [j]);
					if (_body [a] == _body [b])
						continue;
					var (gx, gy) = Gaps (a, b);
					if (a.isTrigger || b.isTrigger) {
						if (gx < 0 && gy < 0)
							inside.Add (a.isTrigger ? (a, b) : (b, a));
					} else if (gx <= epsilon && gy <= epsilon)
						touching.Add ((a, b));
				}
			foreach (var (a, b) in touching.Where (p => !_touching.Contains (p))) {
				Collide (a, b);
				Collide (b, a);
			}
			foreach (var (trigger, c) in _inside.Where (p => !inside.Contains (p) && all.Contains (p.Item1) && all.Contains (p.Item2)))
				Send (c, "OnTriggerExit2D", trigger.gameObject, trigger);
			_touching = touching;
			_inside = inside;
		}

		static void Collide (BoxCollider2D c, BoxCollider2D with) {
			var other = (_body [with] ?? (Component)with).gameObject;
			Send (c, "OnCollisionEnter2D", other, new Collision2D { gameObject = other });
		}

		static void Send (BoxCollider2D c, string message, GameObject other, object arg) {
			foreach (var receiver in new[] { c.gameObject, _body [c]?.gameObject })
				if (receiver != null && _sent.Add ((receiver, other, message)))
					foreach (var b in receiver.components.OfType<MonoBehaviour> ().ToList ())
						b.Send (message, arg);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}
}
