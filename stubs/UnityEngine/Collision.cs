// Stands in for the Unity engine: what a collision event hands in; the host sets it.
namespace UnityEngine {
	public class Collision {
		public GameObject gameObject;
	}
}
