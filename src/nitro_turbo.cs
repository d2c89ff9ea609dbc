/*
 * Maps two PlayerPrefs flags onto the RCC_CarControllerV3 of the first child of parent, and lets
 * UI buttons flip them. A stored 0, which is also what an unset key reads as, means the feature is
 * on, and 1 means off. Start applies the saved flags. nitro and turbo each invert one flag, push
 * it to the car and show one of two fading labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class nitro_turbo : MonoBehaviour {

	public GameObject parent;
	public GameObject nos_text, nos_text2;
	public GameObject turbo_text, turbo_text2;

	private GameObject car;

	// Use this for initialization
	public void Start () {
		// The car is the first child of parent, and nitro and turbo look it up again, so a
		// replaced child is picked up.
		car = parent.transform.GetChild(0).gameObject;

		// load
		if (PlayerPrefs.GetInt ("usenitro") == 0)
			car.GetComponent<RCC_CarControllerV3> ().useNOS = true;
		else
			car.GetComponent<RCC_CarControllerV3> ().useNOS = false;
		
		if (PlayerPrefs.GetInt ("useturbo") == 0)
			car.GetComponent<RCC_CarControllerV3> ().useTurbo = true;
		else
			car.GetComponent<RCC_CarControllerV3> ().useTurbo = false;	
	}

	public void nitro () {
		// save
		car = parent.transform.GetChild(0).gameObject;
		// Switching off shows nos_text and hides nos_text2; switching on does the reverse. turbo
		// follows the same pattern with its own pair of labels.
		if (PlayerPrefs.GetInt ("usenitro") == 0) {
			PlayerPrefs.SetInt ("usenitro", 1);
			car.GetComponent<RCC_CarControllerV3> ().useNOS = false;
			nos_text.SetActive (true);
			nos_text.GetComponent<fade> ().fading ();
			nos_text2.SetActive (false);
		} else {
			PlayerPrefs.SetInt ("usenitro", 0);
			car.GetComponent<RCC_CarControllerV3> ().useNOS = true;
			nos_text2.SetActive (true);
			nos_text2.GetComponent<fade> ().fading ();
			nos_text.SetActive (false);
		}
	}

	public void turbo () {
		// save
		car = parent.transform.GetChild(0).gameObject;
		if (PlayerPrefs.GetInt ("useturbo") == 0) {
			PlayerPrefs.SetInt ("useturbo", 1);
			car.GetComponent<RCC_CarControllerV3> ().useTurbo = false;
			turbo_text.SetActive (true);
			turbo_text.GetComponent<fade> ().fading ();
			turbo_text2.SetActive (false);
		} else {
			PlayerPrefs.SetInt ("useturbo", 0);
			car.GetComponent<RCC_CarControllerV3> ().useTurbo = true;
			turbo_text2.SetActive (true);
			turbo_text2.GetComponent<fade> ().fading ();
			turbo_text.SetActive (false);
		}
	}

}
