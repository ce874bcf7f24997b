// Stands in for the Unity engine: whether an object is drawn.
namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
	}
}
