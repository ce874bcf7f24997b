/*
 * Runs one civilian that stays passive until the player hits it mid-attack. That hit sets the
 * shared attack flag, and from then on Update drives CivilianAttack every frame for each living
 * civilian. Repeated hits through ApplyDamage end in Die, which adds to the ScriptManager kill
 * count, drops the money pickup and removes the object three seconds later.
 */
using UnityEngine;

public class CivilianFight : MonoBehaviour {
    private GameObject Target;
    public GameObject Money;
    public GameObject healthBar;
    public GameObject moneyParticle;
    public GameObject fearedCiv1;
    public GameObject fearedCiv2;
    public bool canTalk = false;
    /// <summary>
    /// Both flags are static, so they are shared by every civilian. One hit makes every living
    /// civilian run CivilianAttack each frame, and the feared pair can flee only once a level.
    /// Statics outlive a scene load, so each civilian's Start clears them for the new level.
    /// </summary>
    public static bool attack = false;
    public static bool runAway = false;
    private float health = 100;
    private GameObject GameManager;
    public float speed;
    private bool die = false;
    private bool isHit = false;

    void Start()
    {
        attack = false;
        runAway = false;
        Target = GameObject.FindWithTag("Player");
        print(Target);
        GameManager = GameObject.Find("GameManager");
    }

    // player may kill civilian
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !die ){
            // A touch counts only while the hero's attack input is active, so simply walking into
            // the civilian does nothing.
            if(Target.GetComponent<HeroCtrl>().doAtk1Down || Target.GetComponent<HeroCtrl>().doAtk1) {
                ApplyDamage();
                isHit = true;
                attack = true;
            }
        }
    }

    //enemy attack
    void CivilianAttack ()
    {

        print("yes");
        // Within 0.3 units the civilian strikes, from 0.3 to under 8 it walks toward the player,
        // and at 8 or more it stands still. Example: at 5 units it moves speed × deltaTime closer
        // each frame.
        float distance = Vector3.Distance(transform.position, Target.transform.position);
        if (distance <= 0.3f)
        {
            print("yes");
            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Animator>().SetBool("talk", false);
            canTalk = false;
            GetComponent<Animator>().SetBool("walk", false);
            GetComponent<Animator>().SetBool("civ_attack", true);
            transform.LookAt(Target.transform);
            // Only the first strike of a level sends the feared pair fleeing, and runAway then
            // stops every later strike from turning them again.
            if (!runAway && !fearedCiv1.GetComponent<SWS.splineMove>().enabled)
            {
                fearedCiv1.GetComponent<SWS.splineMove>().enabled = true;
                fearedCiv2.GetComponent<SWS.splineMove>().enabled = true;
                fearedCiv1.transform.Rotate(new Vector3(0, 270, 0));
                fearedCiv2.transform.Rotate(new Vector3(0, 180, 0));
                runAway = true;
            }
            
        }

        else if (distance > 0.3f && distance < 8)
        {
            GetComponent<Animator>().SetBool("civ_attack", false);
            GetComponent<Animator>().SetBool("walk", true);
            // Under 2 units the body is kinematic while closing in, so physics does not shove it
            // against the player.
            if (distance < 2)
                GetComponent<Rigidbody>().isKinematic = true;
            else
                GetComponent<Rigidbody>().isKinematic = false;
            transform.position = Vector3.MoveTowards(transform.position, Target.transform.position, speed * Time.deltaTime);
            transform.LookAt(Target.transform);
        }

        else
        {

            GetComponent<Rigidbody>().isKinematic = false;
            GetComponent<Animator>().SetBool("walk", false);
        }
    }



	void Update () {
        print(attack);
        if (!die && attack) {
            CivilianAttack();
        }

        if (canTalk)
        {
            GetComponent<Animator>().SetBool("talk", true);
        }

    }

    void ApplyDamage()
    {
        if (health > 0)
        {
            // Each hit takes 20 of 100 health, clamped at 0: five hits go 100→80→60→40→20→0, and
            // the bar's y scale tracks it, so 60 gives 0.6. Die runs on the hit after health is
            // already 0.
            if ((health - 20) > 0)
                health -= 20;
            else
                health = 0;
            healthBar.transform.localScale = new Vector3(1, health / 100, 1.52f);
            GetComponent<Animator>().SetTrigger("hit");
        }
        else if (health <= 0)
        {
            Die();
        }
    }

    void Die ()
    {
        die = true;
        ScriptManager manager = GameManager.GetComponent<ScriptManager>();
        manager.killCount += 1;
        GetComponent<Animator>().SetBool("dead", true);
        GetComponent<AudioSource>().Play();
        if (Money)
        {
            Money.SetActive(true);
            // Unparenting keeps the money and its particle effect alive when this object is
            // destroyed three seconds later.
            Money.transform.parent = null;
            GameObject money = Instantiate(moneyParticle, Money.transform.position, Money.transform.rotation);
            money.transform.parent = Money.transform;
        }
        Destroy(gameObject, 3);
        
    }


}
