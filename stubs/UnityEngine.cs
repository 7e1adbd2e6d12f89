// A plain stand-in for the Unity engine, which no registry serves: only what src/ and the
// start call, a player loop and plain box physics. It draws, plays and loads nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	using Pair = (Collider2D, Collider2D);

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
		public static Vector2 up => new(0, 1);
		public static Vector2 right => new(1, 0);
		public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	}
	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f < 0 ? -1 : 1;
	}
	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}
	public static class Time {
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}
	public static class Input {
		// Set by the host; a press in down lasts one frame.
		public static Dictionary<string, float> axes = new();
		public static HashSet<string> held = new(), down = new();
		/// <summary>
		/// Returns the host's value at once, unlike Unity, whose keyboard axes ramp towards it over
		/// several frames.
		/// </summary>
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
		public static bool GetButton(string name) => held.Contains(name);
		public static bool GetButtonDown(string name) => down.Contains(name);
	}
	public class GameObject {
		public string name, tag;
		public Transform transform = new();
		internal List<Component> components = new();
		public GameObject(string name){ this.name = name; Engine.objects.Add(this); }
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
		public T AddComponent<T>() where T : Component, new(){
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		/// <summary>
		/// Quietly skips names that no script defines, unlike Unity, whose SendMessage by default
		/// logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string name, object value = null){
			foreach (var s in components.OfType<MonoBehaviour>()) s.Call(name, value);
		}
	}
	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Collider2D collider2D => GetComponent<Collider2D>();
	}
	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool started;
		// Found by name, private too, as the engine does.
		internal void Call(string name, object value = null){
			var m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, value == null ? null : new[] { value });
		}
	}
	public class Transform {
		// A child follows its parent, mirrored by its localScale.x. position is set on roots only.
		public Transform parent;
		public Vector3 localPosition, localScale = new(1, 1, 1);
		public Vector3 position {
			get => parent == null ? localPosition : parent.position
				+ new Vector3(localPosition.x * Mathf.Sign(parent.localScale.x), localPosition.y, localPosition.z);
			set => localPosition = value;
		}
		public void Translate(Vector3 v){ position += v; }
	}
	public class Animator : Component {
		Dictionary<string, object> values = new();
		public void SetBool(string name, bool value){ values[name] = value; }
		public bool GetBool(string name) => values.GetValueOrDefault(name) is true;
		public void SetFloat(string name, float value){ values[name] = value; }
	}
	public class AudioClip {
		public string name;
	}
	public class AudioSource : Component {
		public AudioClip clip;
		public void Play(){ Console.WriteLine("♪ " + clip?.name); }
	}
	public enum ForceMode2D { Force, Impulse }
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		// Mass 1; a force acts for one step.
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force){
			velocity = (Vector3)velocity + force * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
		}
	}
	public class Collider : Component {
	}
	public class Collider2D : Component {
		// A box around its object.
		public Vector2 size;
		public bool isTrigger;
	}
	public class Collision2D {
		public GameObject gameObject;
	}
	public struct RaycastHit2D {
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}
	public static class Physics2D {
		static HashSet<Pair> ignored = new(), touching = new();
		public static void IgnoreCollision(Collider2D a, Collider2D b){ ignored.Add((a, b)); ignored.Add((b, a)); }
		static List<Collider2D> Boxes() => Engine.objects.Select(o => o.collider2D).Where(c => c != null).ToList();
		static bool Near(Vector3 p, Vector2 a, Vector3 q, Vector2 b, float margin = 0)
			=> Math.Abs(p.x - q.x) <= (a.x + b.x) / 2 + margin && Math.Abs(p.y - q.y) <= (a.y + b.y) / 2 + margin;
		// The first box, triggers too, met in hundredths of the line.
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end){
			var boxes = Boxes();
			for (float t = 0; t <= 1; t += 0.01f){
				Vector3 p = (Vector3)(start * (1 - t)) + end * t;
				var c = boxes.Find(c => Near(p, default, c.transform.position, c.size));
				if (c != null) return new RaycastHit2D { collider = c };
			}
			return default;
		}
		// Bodies fall, move and stand on solid boxes; boxes that start to touch get enter messages.
		internal static void Step(){
			var boxes = Boxes();
			float dt = Time.fixedDeltaTime;
			foreach (var b in boxes.Where(c => c.rigidbody2D != null)){
				var body = b.rigidbody2D;
				body.velocity.y -= 9.81f * dt;
				Vector3 p = b.transform.position + body.velocity * dt;
				// Only landing from above is handled: a body passes sideways through solid boxes,
				// unlike Unity, which blocks it.
				foreach (var s in boxes.Where(s => s.rigidbody2D == null && !s.isTrigger && !ignored.Contains((b, s)))){
					float top = s.transform.position.y + s.size.y / 2;
					if (body.velocity.y <= 0 && p.y > top && Near(p, b.size, s.transform.position, s.size))
						(p.y, body.velocity.y) = (top + b.size.y / 2, 0);
				}
				b.transform.position = p;
			}
			var now = new HashSet<Pair>();
			foreach (var (a, b) in boxes.SelectMany((a, i) => boxes.Skip(i + 1).Select(b => (a, b)))){
				if (ignored.Contains((a, b)) || !Near(a.transform.position, a.size, b.transform.position, b.size, 0.01f)) continue;
				now.Add((a, b));
				if (touching.Contains((a, b))) continue;
				bool trigger = a.isTrigger || b.isTrigger;
				// Messages go to any touching pair, even two boxes that both lack a Rigidbody2D,
				// unlike Unity, which reports contacts only when at least one of them has a body.
				foreach (var (x, y) in new[] { (a, b), (b, a) })
					x.gameObject.SendMessage(trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? y : new Collision2D { gameObject = y.gameObject });
			}
			touching = now;
		}
	}
	// The player loop: one call a frame.
	public static class Engine {
		public static List<GameObject> objects = new();
		/// <summary>
		/// Runs FixedUpdate and the physics step exactly once per frame, unlike Unity, where their
		/// count per frame follows elapsed time.
		/// </summary>
		public static void Frame(){
			var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>());
			foreach (var s in scripts.Where(s => s.enabled && !s.started)){
				s.started = true;
				s.Call("Start");
			}
			foreach (var s in scripts.Where(s => s.enabled)) s.Call("FixedUpdate");
			Physics2D.Step();
			foreach (var s in scripts.Where(s => s.enabled)) s.Call("Update");
			Input.down.Clear();
		}
	}
}
