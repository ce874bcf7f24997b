/*
 * A behaviour without code; only its enabled flag is switched.
 */
using UnityEngine;

public class FriendShooting : MonoBehaviour {
}
