// Stands in for the Unity engine: an animator, which keeps its parameters.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			parameters[name] = value;
		}

		/// <summary>
		/// A trigger stays true here; Unity clears it when a transition consumes it.
		/// </summary>
		public void SetTrigger(string name) {
			parameters[name] = true;
		}

		public bool GetBool(string name) {
			bool value;
			parameters.TryGetValue(name, out value);
			return value;
		}

		internal override Object Clone() {
			Animator copy = (Animator)base.Clone();
			copy.parameters = new Dictionary<string, bool>(parameters);
			return copy;
		}
	}
}
