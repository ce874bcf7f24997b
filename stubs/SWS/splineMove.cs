// Stands in for the SWS waypoint library (a third-party Unity asset): walks its object along a path,
// from waypoint to waypoint at a steady speed, looping.
using UnityEngine;

namespace SWS {
	public class splineMove : MonoBehaviour {
		public PathManager pathContainer;
		public int currentPoint;
		float speed = 1;
		bool moving;

		void Start() {
			if (pathContainer)
				StartMove();
		}

		public void StartMove() {
			moving = true;
		}

		void Update() {
			if (!moving)
				return;
			int next = (currentPoint + 1) % pathContainer.waypoints.Length;
			Vector3 target = pathContainer.waypoints[next].position;
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			if (Vector3.Distance(transform.position, target) == 0)
				currentPoint = next;
		}
	}
}
