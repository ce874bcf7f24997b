// Stands in for the Unity engine: random numbers.
namespace UnityEngine {
	public static class Random {
		static readonly System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}
}
