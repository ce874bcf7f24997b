// Stands in for the Unity engine: the frame's time, scaled by timeScale.
namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}
}
