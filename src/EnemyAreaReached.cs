/*
 * Switches from driving to on-foot play when the object named Truck first enters this trigger. The
 * truck stops at once, and a second later WaitForPlayerExitFromCar hides it. It then moves the
 * parked car to this trigger's pose with the player beside it under a fade, hides the car buttons,
 * points the camera at the player and brings both friends in at the truck's spot.
 * ShowWeaponPickIndication pauses the game and, from level 3, shows an objective, and the trigger
 * object is scheduled for destruction.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyAreaReached : MonoBehaviour
{

    public GameObject player;
    public GameObject fadeObj;
    public GameObject gameManager;
    public GameObject objectiveContainer;
    public GameObject friend1, friend2;
    public Button[] carControls;
    private bool collided = false;
    void OnTriggerEnter(Collider other)
    {
        // collided makes this run once even if the truck touches the trigger again during the
        // one-second wait.
        if (other.gameObject.name == "Truck" && !collided)
        {
            other.attachedRigidbody.velocity = Vector3.zero;
            collided = true;
            StartCoroutine(WaitForPlayerExitFromCar(1, other));
            GetComponent<AudioSource>().Play();
        }
    }

    // enemy parked cars stay like that maintaining the traffic, player only shows up
    void ActivePlayer(Collider truck)
    {
        ActiveParkedCar();
        foreach (Button b in carControls)
        {
            b.gameObject.SetActive(false);
        }
        SetCamera();
        GameObject.Find("Joystick").GetComponent<TouchController>().enabled = false;
        ShowWeaponPickIndication();
        Destroy(gameObject, 5);
    }


    void ActiveFriends(Collider truck)
    {
        Vector3 pos = truck.transform.position;
        // Friends appear only when both are assigned and both are still inactive, so a second call
        // or a missing friend adds no one.
        if (friend1 != null && friend2 != null && !friend1.activeSelf && !friend2.activeSelf)
        {
            Activate(friend1, pos);
            Activate(friend2, pos);
        }
    }

    void Activate(GameObject friend, Vector3 pos)
    {
        friend.SetActive(true);
        friend.transform.position = pos;
        friend.GetComponent<GrabShootingPoint>().enabled = true;
        friend.GetComponent<FriendShooting>().enabled = true;
    }

    void SetCamera()
    {
        SmoothFollow c = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
        c.target = player.transform;
        c.distance = 0.55f;
        c.height = 0.52f;
    }





    void ActiveParkedCar()
    {
        GameObject parked = GameObject.Find("parkedCar");
        parked.SetActive(true);
        parked.transform.position = transform.position;
        parked.transform.rotation = transform.rotation;
        // The offset is in world space, half a unit along world z from the car, whatever the car's
        // rotation.
        Vector3 playerPosition = parked.transform.position + new Vector3(0, 0, 0.5f);
        player.SetActive(true);
        player.transform.position = playerPosition;
        player.transform.rotation = transform.rotation;

        GameObject fade = Instantiate(fadeObj);
        fade.GetComponent<PainFade>().FadeIn(Color.black, 1f);
        Destroy(fade, 2);

    }

    IEnumerator WaitForPlayerExitFromCar(float time, Collider other)
    {
        yield return new WaitForSeconds(time);
        print(other.gameObject);
        other.gameObject.SetActive(false);
        ActivePlayer(other);
        ActiveFriends(other);
    }

    void ShowWeaponPickIndication()
    {
        // timeScale 0 freezes scaled time. Levels 1–2 pause with no objective, levels 3–5 ask for
        // the bat, and level 6 and up ask for the gun.
        Time.timeScale = 0;
        ScriptManager ScriptMgr = gameManager.GetComponent<ScriptManager>();
        if (ScriptMgr.level > 2)
        {
            objectiveContainer.SetActive(true);
            if (ScriptMgr.level <= 5)
            {
                objectiveContainer.GetComponentInChildren<Text>().text = "Pick Up Bat using weapon draw button";
            }
            else
                objectiveContainer.GetComponentInChildren<Text>().text = "Change weapon by pressing button and pick up gun";
        }


    }
}
