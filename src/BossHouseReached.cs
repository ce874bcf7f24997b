/*
 * Stops the entering truck and plays a short scene before pausing on an objective. When the Truck
 * enters this trigger, it is held still while the player walks toward the target. After three
 * seconds the player is hidden, and five seconds later the game pauses and shows the objective
 * text chosen by guideTextNo.
 */
using UnityEngine;
using System.Collections;

public class BossHouseReached : MonoBehaviour {
	public GameObject gameUI; 
	public GameObject target;
	public GameObject player; 
	public GameObject objective; 
	Collider car;
	string[] guideTexts; 
	bool go; 
	public int guideTextNo; 

	// Use this for initialization
	void Start () {
		guideTexts = new string[3]; 
		guideTexts[0] = "Go To Art Gallery and steal Painting."; 
		guideTexts[1] = "Go To Enemy Area and steal weapons."; 
	}

	void OnTriggerEnter(Collider other) {
		
		if(other.gameObject.name == "Truck") {
			car = other;
			BossHouseEntrance(other);
			Destroy(gameObject, 10.0f); 
		}
	}

	void BossHouseEntrance(Collider truck) {
		truck.attachedRigidbody.velocity = Vector3.zero;
		player.SetActive(true); 
		gameUI.SetActive(false); 
		player.transform.LookAt(target.transform);
		go = true; 
		StartCoroutine(WaitForBossMeeting(3.0f, player));
	}

	IEnumerator WaitForBossMeeting(float time , GameObject player) {
		yield return new WaitForSeconds(time); 
		player.SetActive(false);
		yield return new WaitForSeconds(5.0f);
		// Setting timeScale to 0 freezes play until something sets it back, such as OkPressed in
		// ButtonControls.
		Time.timeScale = 0;
		objective.SetActive(true); 
		// Only indices 0 and 1 of guideTexts are assigned.
		objective.GetComponentInChildren<UnityEngine.UI.Text>().text = guideTexts[guideTextNo];
		go = false; 
	}

	void Update() {
		if(go) {
			player.transform.position = Vector3.MoveTowards(player.transform.position , target.transform.position , .5f * Time.deltaTime);
			// Zeroing the velocity every frame, not just on contact, keeps the truck stopped while
			// go is true.
			car.attachedRigidbody.velocity = Vector3.zero; 
		}
	}

}
