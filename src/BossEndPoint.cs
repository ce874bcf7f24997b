using UnityEngine;
using System.Collections;

/// <summary>
/// Crashing the sport coupe or the boss into this object ends the level as failed, not won.
/// </summary>
public class BossEndPoint : MonoBehaviour {

	public GameObject gameUIContainer;
	public GameObject levelFailedContainer;
	bool failed = false;

	void OnCollisionEnter(Collision other) {
		// The failed flag makes only the first crash run the failure sequence.
		if( !failed && (other.gameObject.name == "sportCoupe"||other.gameObject.name =="Boss")) {
			failed = true;
			LevelFailed();
		}
	}

	void LevelFailed() {
		ScriptManager mgr = GameObject.Find("GameManager").GetComponent<ScriptManager>();
		DefeatCameraChange(mgr);
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		// The failure panel appears two seconds after the camera turn and the video ad.
		StartCoroutine(WaitForLevelFailed(2));
	}

	void ShowLevelFailedUI() {
		GetComponent<AudioSource>().Play();
		gameUIContainer.SetActive(false); 
		levelFailedContainer.SetActive(true);


	}

	void DefeatCameraChange(ScriptManager mgr) {
		GameObject cam = GameObject.Find("Main Camera");
		// Turning the follow angle to 180 shows the player from the front during the defeat
		// animation.
		cam.GetComponent<SmoothFollow>().angle = 180.0f;
		mgr.Player.GetComponent<Animator>().SetBool("defeat", true);
	}

	IEnumerator WaitForLevelFailed(float time) {
		yield return new WaitForSeconds(time);
		ShowLevelFailedUI();
	}

}
