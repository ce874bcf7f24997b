using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance;
	public float height;
	// Degrees around the vertical; 180 looks at the target's front.
	public float angle;

	void LateUpdate () {
		float yaw = (target.localEulerAngles.y + angle) * System.MathF.PI / 180;
		transform.position = target.position + new Vector3(-System.MathF.Sin(yaw) * distance, height, -System.MathF.Cos(yaw) * distance);
		transform.LookAt(target);
	}
}
