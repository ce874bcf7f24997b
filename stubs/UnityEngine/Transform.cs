// Stands in for the Unity engine: position, rotation (as Euler angles), scale and the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Vector3 localPosition;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			// World position ignores the parent's rotation and scale here; Unity applies both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float degrees = 180 / MathF.PI;
			rotation.eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * degrees, MathF.Atan2(d.x, d.z) * degrees, 0);
		}

		public void Rotate(Vector3 eulers) {
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}
	}
}
