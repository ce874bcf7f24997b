/*
 * Holds the camera at offset x,y,z from Player, then aims it at Player and clears pitch.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public Transform Player; 
	public float x, y, z;

	void Update () {
		transform.position = Player.position + new Vector3(x, y, z); 
	 }
	void LateUpdate() {
		transform.LookAt(Player); 
		transform.localEulerAngles = new Vector3( 0, Player.localEulerAngles.y,transform.localEulerAngles.z);
	}
}
