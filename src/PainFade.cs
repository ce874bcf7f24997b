using UnityEngine;

public class PainFade : MonoBehaviour {

	// The fade's current colour; its alpha falls to 0.
	public Color color;
	float fadeTime;

	public void FadeIn(Color color, float time) {
		this.color = color;
		fadeTime = time;
	}

	void Update () {
		color.a = System.Math.Max(0, color.a - Time.deltaTime / fadeTime);
	}
}
