// Stands in for the Unity engine: a sound, which plays nothing here.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}
}
