// Stands in for the Unity engine: the base of all that a scene holds.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}

		public override string ToString() {
			return name;
		}

		public static T Instantiate<T>(T original) where T : Object {
			Transform t = ((GameObject)(Object)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// Copies the object's tree; references inside the tree are pointed at their copies.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)(Object)original).Copy(null, copies);
			copy.name += "(Clone)";
			// The copy is always activated here; Unity keeps the original's active state.
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object c in copies.Values)
				for (System.Type type = c.GetType(); type != null; type = type.BaseType)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && copies.ContainsKey(o))
							f.SetValue(c, copies[o]);
			return (T)(Object)copy;
		}

		public static void Destroy(Object obj, float t = 0) {
			Engine.destroys.Add((obj, Engine.clock + t));
		}

		internal virtual Object Clone() {
			return (Object)MemberwiseClone();
		}
	}
}
