// Stands in for the SWS waypoint library (a third-party Unity asset): a path of waypoints.
using UnityEngine;

namespace SWS {
	public class PathManager : MonoBehaviour {
		public Transform[] waypoints;
	}
}
