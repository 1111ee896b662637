// Stand-in for the Unity engine (not the engine): objects, components, scripts and the transform
// hierarchy, as far as the game's scripts and the console host use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool dead => destroyed;

		static bool alive(Object o) => (object)o != null && !o.dead;
		public static implicit operator bool(Object o) => alive(o);
		public static bool operator ==(Object a, Object b) => alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = original.clone(null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		public static void Destroy(Object obj, float t = 0f) { Engine.destroys.Add((Engine.time + t, obj)); }
		public static T FindObjectOfType<T>() => Engine.All<T>().FirstOrDefault();
		internal virtual void kill() { destroyed = true; }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}
		public void SetActive(bool value) { active = value; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			attach(c);
			return c;
		}
		void attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			// Awake is sent only when a component is added to an active object; unlike Unity,
			// activating the object later sends no Awake, and SetActive sends no OnEnable or
			// OnDisable.
			if (activeInHierarchy) (c as MonoBehaviour)?.send("Awake");
		}
		internal GameObject clone(Transform parent) {
			GameObject go = new GameObject(name) { tag = tag, active = active };
			go.transform.copy(transform, parent);
			foreach (Component c in components.Where(c => c != transform)) go.attach(c.copy());
			foreach (Transform child in transform.children) child.gameObject.clone(go.transform);
			return go;
		}
		internal override void kill() {
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Transform child in transform.children.ToList()) child.gameObject.kill();
			transform.parent?.children.Remove(transform);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool dead => destroyed || gameObject.dead;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component copy() {
			// Fields are copied as they are, so a cloned script still points at the original's
			// objects, unlike Unity's Instantiate, which redirects references inside the copied
			// hierarchy.
			Component c = (Component)MemberwiseClone();
			if (c is MonoBehaviour m) m.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal bool running => enabled && !dead && gameObject.activeInHierarchy;

		internal void send(string message, object arg = null) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
		}
		public void Invoke(string methodName, float time) {
			Engine.timers.Add((Engine.time + time, this, () => send(methodName)));
		}
		public void StartCoroutine(IEnumerator routine) {
			// A yield of anything but WaitForSeconds waits no time and can resume in the same
			// frame, where Unity waits a frame; deactivating the object does not stop the routine
			// here, though it does in Unity.
			if (routine.MoveNext())
				Engine.timers.Add((Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), this, () => StartCoroutine(routine)));
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Local position, rotation and scale; world values go through the parents.
	public class Transform : Component {
		Transform p;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		internal Vector3 world(Vector3 v) {
			Vector3 w = localPosition + localRotation * mul(localScale, v);
			return p == null ? w : p.world(w);
		}
		Vector3 local(Vector3 w) => div(Quaternion.Inverse(localRotation) * ((p == null ? w : p.local(w)) - localPosition), localScale);
		static Vector3 mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 div(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		Vector3 lossyScale => p == null ? localScale : mul(p.lossyScale, localScale);

		public Vector3 position {
			get => p == null ? localPosition : p.world(localPosition);
			set => localPosition = p == null ? value : p.local(value);
		}
		public Quaternion rotation {
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public Transform parent {
			get => p;
			set {
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = pos;
				rotation = rot;
				localScale = p == null ? scale : div(scale, p.lossyScale);
			}
		}
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
		public Transform GetChild(int index) => children[index];
		internal void copy(Transform from, Transform parent) {
			localPosition = from.localPosition;
			localRotation = from.localRotation;
			localScale = from.localScale;
			p = parent;
			p?.children.Add(this);
		}
	}
}
