// Stands in for the Unity engine: a UI button.
namespace UnityEngine.UI {
	public class Button : Behaviour {
	}
}
