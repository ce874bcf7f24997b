using UnityEngine;
using System.Collections;

/// <summary>
/// Crashing the sport coupe or the boss into this object ends the level as failed, not won, despite
/// the method names.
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
		WinCameraChange(mgr);
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		// The failure panel appears two seconds after the camera turn and the video ad.
		StartCoroutine(WaitForLevelComplete(2));
	}

	void ShowLevelCompleteUI() {
		GetComponent<AudioSource>().Play();
		gameUIContainer.SetActive(false); 
		levelFailedContainer.SetActive(true);


	}

	void WinCameraChange(ScriptManager mgr) {
		GameObject cam = GameObject.Find("Main Camera");
		// Turning the follow angle to 180 shows the player from the front during the defeat
		// animation.
		cam.GetComponent<SmoothFollow>().angle = 180.0f;
		mgr.Player.GetComponent<Animator>().SetBool("defeat", true);
	}

	IEnumerator WaitForLevelComplete(float time) {
		yield return new WaitForSeconds(time);
		ShowLevelCompleteUI();
	}

}
