using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Label fade: fading shows the label's Text at full opacity, then Update fades it out to transparent.
/// </summary>
public class fade : MonoBehaviour {

	public float time = 1f;

	private float alpha;

	public void fading () {
		alpha = 1f;
		set_alpha ();
	}

	// Update is called once per frame
	void Update () {
		if (alpha > 0f) {
			alpha -= Time.deltaTime / time;
			if (alpha < 0f)
				alpha = 0f;
			set_alpha ();
		}
	}

	void set_alpha () {
		Color c = gameObject.GetComponent<Text> ().color;
		c.a = alpha;
		gameObject.GetComponent<Text> ().color = c;
	}
}
