/*
 * Handles arrival at the boss stage. When the object named Truck first enters, the truck stops,
 * and a second later the player steps out beside the parked car with camera and controls set as in
 * EnemyAreaReached, but with no friends and no self-destruction on arrival. Twelve seconds in, the
 * player may re-enter this trigger to have it destroyed two seconds later. If enemies are listed,
 * they are activated at that point while bossCamera shows for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyBossAreaReached : MonoBehaviour
{

    public GameObject player;
    public GameObject bossCamera;
    public GameObject fadeObj, gameManager;
    public GameObject objectiveContainer;
    public GameObject[] enemies;
    public Button[] carControls;
    bool isTriggered = false;
    bool canPlayerTrigger = false;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Truck" && !isTriggered)
        {
            isTriggered = true;
            GetComponent<AudioSource>().Play();
            other.attachedRigidbody.velocity = Vector3.zero;
            StartCoroutine(WaitForPlayerExitFromCar(1, other));
            // WaitForSeconds counts scaled time, so these 12-second waits do not advance while
            // ShowWeaponPickIndication holds timeScale at 0 one second in.
            StartCoroutine(WaitForPlayerTrigger(12f));
            if (enemies.Length > 0)
            {
                StartCoroutine(WaitForBossRunAway(12));
            }
            
        }
        else if(other.gameObject == player && canPlayerTrigger)
        {
            // Reached only after canPlayerTrigger is set, so a player stepping out right beside
            // the trigger does nothing until the wait ends.
            print("player trigger");
            Destroy(gameObject, 2);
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
    }


    void ActiveEnemies()
    {
        foreach (GameObject enemy in enemies)
        {
            Activate(enemy);
        }
    }

    void Activate(GameObject enemy)
    {
        enemy.SetActive(true);
        // Enemies get only GrabShootingPoint turned on and are not moved, so they appear where
        // they were placed in the scene.
        enemy.GetComponent<GrabShootingPoint>().enabled = true;
    }

    void SetCamera()
    {
        SmoothFollow c = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
        c.target = player.transform;
        c.distance = 0.55f;
        c.height = 0.52f;
    }

    IEnumerator WaitForBossRunAway(float time)
    {
        yield return new WaitForSeconds(time);
        // bossCamera is optional; the null checks let levels without it still activate their
        // enemies.
        if(bossCamera)bossCamera.gameObject.SetActive(true);
        ActiveEnemies();
        yield return new WaitForSeconds(1.5f);
        if (bossCamera) bossCamera.gameObject.SetActive(false);
    }

    IEnumerator WaitForPlayerExitFromCar(float time, Collider other)
    {
        yield return new WaitForSeconds(time);
        print(other.gameObject);
        other.gameObject.SetActive(false);
        ActivePlayer(other);
    }


    void ActiveParkedCar()
    {
        GameObject parked = GameObject.Find("parkedCar");
        parked.SetActive(true);
        parked.transform.position = transform.position;
        parked.transform.rotation = transform.rotation;
        Vector3 playerPosition = parked.transform.position + new Vector3(0, 0, 0.5f);
        player.SetActive(true);
        player.transform.position = playerPosition;
        player.transform.rotation = transform.rotation;

        GameObject fade = Instantiate(fadeObj);
        fade.GetComponent<PainFade>().FadeIn(Color.black, 1f);
        Destroy(fade, 2);

    }

    void ShowWeaponPickIndication()
    {
        Time.timeScale = 0;
        ScriptManager ScriptMgr = gameManager.GetComponent<ScriptManager>();
        if (ScriptMgr.level > 2)
        {
            objectiveContainer.SetActive(true);
            // Levels 3–5 show the bat hint; from level 6 the objective is to clear the enemies and
            // chase the boss car.
            if (ScriptMgr.level <= 5)
            {
                objectiveContainer.GetComponentInChildren<Text>().text = "Pick Up Bat using weapon draw button";
            }
            else
                objectiveContainer.GetComponentInChildren<Text>().text = "Kill all enemies , come back to the car and chase boss car until boss runs away";
        }


    }

    IEnumerator WaitForPlayerTrigger(float time)
    {
        yield return new WaitForSeconds(time);
        canPlayerTrigger = true;
    }
}
