using UnityEngine;

public class ScriptManager : MonoBehaviour {

	public GameObject Player;
	public int killCount;
	public int totalKillCount;
	public int level;
	// The level's remaining seconds.
	public float time;

	void Start () {
		// The one MainGame scene serves every level; the level chosen is kept in PlayerPrefs.
		level = PlayerPrefs.GetInt("level");
	}

	void Update () {
		if (time > 0)
			time -= Time.deltaTime;
	}
}
