// Stands in for the Unity engine: the frame loop that Unity keeps to itself, for a host to drive.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// Tolerance for the sums of frame times that due times are compared with.
		const float Epsilon = 0.0001f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		internal static float clock;

		public static void Reset() {
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			started.Clear();
			PlayerPrefs.ints.Clear();
			clock = 0;
			Time.timeScale = 1;
		}

		// Runs one frame of the given seconds.
		public static void Step(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Running().Where(b => !started.Contains(b))) {
				started.Add(b);
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in Running().Where(started.Contains))
				Call(b, "Update");
			foreach (MonoBehaviour b in Running().Where(started.Contains))
				Call(b, "LateUpdate");
			foreach (var r in routines.Where(r => r.due <= clock + Epsilon).ToList()) {
				routines.Remove(r);
				// Here only a destroyed owner stops its coroutine. Unity also stops coroutines
				// when the owner's object is deactivated.
				if (r.owner.gameObject)
					Run(r.owner, r.routine);
			}
			foreach (var d in destroys.Where(d => d.due <= clock + Epsilon).ToList()) {
				destroys.Remove(d);
				Kill(d.obj);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext())
				routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static List<MonoBehaviour> Running() {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Call(MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(b, null);
		}

		static void Kill(Object obj) {
			obj.destroyed = true;
			if (obj is GameObject o) {
				objects.Remove(o);
				foreach (Transform child in o.transform)
					Kill(child.gameObject);
			}
		}
	}
}
