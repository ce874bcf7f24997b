/*
 * Handles the in-game UI buttons: pausing and resuming through Time.timeScale, loading scenes, and
 * closing the objective panel. Play starts frozen because Start sets timeScale to 0. OkPressed
 * sets it back to 1 and enables the joystick and HeroCtrl.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ButtonControls : MonoBehaviour {

	public GameObject pauseContainer;
	public GameObject gameUIContainer;
	public GameObject loadingImage; 
	public GameObject objectiveContainer; 
	public GameObject Player;
	float accAmount;
	float steerAmount;
	bool isAcc;
	bool isSteer;

	public void AcceleratePress(float val) {
		accAmount = val;
	}

	public void Steering(float val) {
		steerAmount = val;
	}

	void Start () {
		Time.timeScale = 0; 
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void TogglePauseScreen(bool isPaused) {
		print(isPaused);

		if (isPaused == true) {
			print("yes");
			Time.timeScale = 0.0f;
			// Entering pause also requests an interstitial ad tagged "Pause".
			AlternateAdCall.CallInterstitialAd("Pause");
			
		} 
		
		else {
			Time.timeScale = 1.0f;
		}
		
		pauseContainer.SetActive(isPaused);
		gameUIContainer.SetActive(!isPaused);
		// The joystick's TouchController is switched only while the manager's Player object is
		// active.
		if(GameObject.Find("GameManager").GetComponent<ScriptManager>().Player.activeSelf) {
			GameObject.Find("Joystick").GetComponent<TouchController>().enabled = !isPaused;
		}
		
	}

	public void Restart() {
		loadingImage.SetActive(true); 
		SceneManager.LoadScene("MainGame");
	}

	public void LoadMenu() {
		SceneManager.LoadScene("MainMenu");
	}

	public void NextLevel() {
		SceneManager.LoadScene("LevelSelect");
	}

	public void OkPressed() {
		objectiveContainer.SetActive(false); 
		gameUIContainer.SetActive(true); 
		Time.timeScale = 1; 
		if(GameObject.Find("GameManager").GetComponent<ScriptManager>().Player.activeSelf) {
			GameObject.Find("Joystick").GetComponent<TouchController>().enabled = true;
		}
		Player.GetComponent<HeroCtrl>().enabled = true; 
	}

	IEnumerator WaitForCarSetting(float time) {
		
		yield return new WaitForSeconds(time);
	}
}
