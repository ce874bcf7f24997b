/*
 * Spawns total civilians when the scene starts, each a random prefab placed on a random waypoint
 * of a random path and set moving along that path. Waypoint indices already handed out are kept in
 * used and rejected on redraw, whichever path they came from. Each spawn's CivilianFight gets its
 * health bar wired here.
 */
using UnityEngine;

public class CivilianGenerator : MonoBehaviour {
    public GameObject[] Civilians;
    public SWS.PathManager[] paths;
    public int total;

    void Start()
    {
        GenerateCivilians();
    }

    private void GenerateCivilians()
    {
        int index = 0;
        int[] used = new int[total];
        for(int i=0;i < total; i++)
        {
            GameObject civ = Instantiate(Civilians[Random.Range(0, Civilians.Length)], transform.position, Quaternion.identity);
            civ.GetComponent<SWS.splineMove>().pathContainer = paths[Random.Range(0, paths.Length)];
            Transform[] wayPoints = civ.GetComponent<SWS.splineMove>().pathContainer.waypoints;
            index = GetRandomWayPoint(wayPoints.Length, used);
            civ.transform.position = wayPoints[index].position;
            civ.GetComponent<SWS.splineMove>().currentPoint = index;
            used[i] = index;
            civ.GetComponent<SWS.splineMove>().StartMove();
            civ.GetComponent<CivilianFight>().healthBar = GetHealthBar(civ);

        }
    }

    private GameObject GetHealthBar(GameObject civ)
    {
        foreach (Transform child in civ.transform)
        {
            if(child.gameObject.name == "HealthBG")
            {
                // Only direct children are searched; the bar is the first child of the one named
                // HealthBG, and null comes back when no such child exists.
                return child.GetChild(0).gameObject;
            }
        }
        return null;
    }

    private int GetRandomWayPoint(int length, int[] used)
    {
        int index = 0;
        while (true)
        {
            index = Random.Range(0, length);
            if (CheckUsed(index, used)) continue;
            break;
        }

        return index;

    }

    private bool CheckUsed(int latest, int[] used)
    {
        for(int i = 0; i < used.Length; i++)
        {
            if (used[i] == latest)
                return true;
        }
        return false;
    }


}
