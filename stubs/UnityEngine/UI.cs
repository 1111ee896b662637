// Stand-in for the Unity engine's UI (not the engine): texts, images and buttons that the host
// prints and clicks.
using System;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public Action onClick;
		// The host's click: runs the action only while the button is shown and interactable.
		public bool Click() {
			if (!interactable || !gameObject.activeInHierarchy) return false;
			onClick();
			return true;
		}
	}
}
