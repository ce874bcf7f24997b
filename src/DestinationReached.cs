/*
 * Ends a level when the player or the object named Truck enters this trigger and the
 * ScriptManager's goals are met. LevelComplete acts once, guarded by complete: it unlocks the next
 * level in PlayerPrefs, turns the camera round, disables hero control and asks the UnityAds object
 * to show a video. Two seconds later WaitForLevelComplete swaps the game UI for the level-complete
 * screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DestinationReached : MonoBehaviour {

    GameObject GameManager;
    public GameObject Painting;
    public GameObject levelCompleteContainer;
    public GameObject gameUIContainer;
    bool complete=false;
	void Start () {
        GameManager = GameObject.Find("GameManager");
	}
	
	void OnTriggerEnter (Collider other) {
        if(other.gameObject.tag == "Player")
        {
            LevelComplete(true);
        }
        else if(other.gameObject.name == "Truck")
        {
            LevelComplete(false);
        }
    }

    void LevelComplete(bool isPlayer)
    {
        if (!complete)
        {
            ScriptManager manager = GameManager.GetComponent<ScriptManager>();
            // Both the kill target and remaining time are required, and a level with a painting
            // also needs it taken (no longer drawn). If they are not met, nothing changes and a
            // later entry can try again.
            if (manager.killCount >= manager.totalKillCount && manager.time > 0)
            {
                if(Painting != null)
                {
                    if (!Painting.GetComponent<Renderer>().enabled)
                    {
                        print("level complete");
                    }
                    else
                        return;
                }
                else
                {
                    print("level complete");
                }
                StartCoroutine(WaitForLevelComplete(2));
                Updatelevel();
                WinCameraChange(manager, isPlayer);
                complete = true;
                GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
            }
            
            
        }
    }

    void Updatelevel()
    {
        int level = PlayerPrefs.GetInt("level");
        print("win level "+level);
        // Unlocks the next level by key: with level 3 stored, this writes 1 to "level4lock", and
        // Save writes it out immediately.
        PlayerPrefs.SetInt("level" + (level + 1) + "lock", 1);
        PlayerPrefs.Save();

    }

    void ShowLevelCompleteUI()
    {
       // Also stops the GameManager's music and disables the joystick's TouchController, so the
       // hero cannot be steered behind the results screen.
       gameUIContainer.SetActive(false);
       levelCompleteContainer.SetActive(true);
       GetComponent<AudioSource>().Play();
       GameObject.Find("Joystick").GetComponent<TouchController>().enabled = false;
       GameManager.GetComponent<AudioSource>().Stop();
    }

    void WinCameraChange(ScriptManager mgr, bool isPlayer)
    {
        GameObject camera = GameObject.Find("Main Camera");
       camera.GetComponent<SmoothFollow>().angle = 180;
       camera.GetComponent<SmoothFollow>().height = 0.35f;
        mgr.Player.GetComponent<HeroCtrl>().enabled = false;
        // Only the player gets the win animation; when the truck finishes the level, hero control
        // is still disabled but no animation plays.
        if(isPlayer)
             mgr.Player.GetComponent<Animator>().SetBool("win", true);
    }

    IEnumerator WaitForLevelComplete(float time)
    {
        yield return new WaitForSeconds(time);
        ShowLevelCompleteUI();
    }
}
