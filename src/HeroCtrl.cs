using UnityEngine;

public class HeroCtrl : MonoBehaviour {

	// Set while the first attack is pressed and while it plays.
	public bool doAtk1Down;
	public bool doAtk1;
}
