// Stands in for the Unity engine: a collider; the host delivers its events with SendMessage.
namespace UnityEngine {
	public class Collider : Component {
		public Rigidbody attachedRigidbody {
			get { return GetComponent<Rigidbody>(); }
		}
	}
}
