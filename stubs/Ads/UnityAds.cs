// Stands in for the ad services, which are not rebuilt: it shows no video and prints the one asked for.
using UnityEngine;

public class UnityAds : MonoBehaviour {
	public void ShowUnityVideo() {
		print("Ad: video (none shown)");
	}
}
