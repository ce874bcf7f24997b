// Stands in for the Unity engine: saved settings, kept in memory.
using System.Collections.Generic;

namespace UnityEngine {
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void Save() {
		}
	}
}
