// Stands in for the Unity engine: a body's physics state; nothing simulates it.
namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}
}
