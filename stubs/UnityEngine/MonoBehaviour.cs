// Stands in for the Unity engine: the base of the game's scripts.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			System.Console.WriteLine(message);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Run(this, routine);
		}
	}
}
