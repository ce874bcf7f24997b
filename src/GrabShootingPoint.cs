using UnityEngine;

/// <summary>
/// A behaviour without code; only its enabled flag is switched.
/// </summary>
public class GrabShootingPoint : MonoBehaviour {
}
