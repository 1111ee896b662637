// Stand-in for the Unity engine (not the engine): sprites, materials, renderers, the camera,
// animation and sound as blank named placeholders, with no window and no sound device.
using System.Linq;

namespace UnityEngine {
	public class Sprite : Object {
		internal float width, height, pivotX, pivotY;
		// Size and pivot (measured from the bottom left corner) in world units.
		public Sprite(string name, float width = 1, float height = 1, float pivotX = 0.5f, float pivotY = 0.5f) {
			this.name = name;
			this.width = width;
			this.height = height;
			this.pivotX = pivotX;
			this.pivotY = pivotY;
		}
	}

	public class Material : Object {
		internal Vector2 offset;
		public Material(string name) { this.name = name; }
		public void SetTextureOffset(string name, Vector2 value) { offset = value; }
	}

	public class Renderer : Component {
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Bounds bounds => new Bounds(transform, -sprite.pivotX, -sprite.pivotY, sprite.width - sprite.pivotX, sprite.height - sprite.pivotY);
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5, aspect = 1;
		public static Camera main => Engine.All<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3(d.x / (2 * orthographicSize * aspect) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
		}
	}

	public class Animator : Behaviour {
		public void SetBool(string name, bool value) { }
		public void SetTrigger(string name) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume = 1;
		public void Play() { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
