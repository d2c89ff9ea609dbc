/*
 * change sets a random HSV color on the tire_color material found on the first child of the car's
 * front-left wheel transform.
 */
using UnityEngine;

public class tire_color : MonoBehaviour {

	public Material color_of_tire;
	public GameObject parent;
	public bool colorable = true;

	public void change() {
		parent.transform.GetChild (0).gameObject.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelTransform.gameObject.transform.GetChild (0).gameObject.GetComponent<tire_color> ().color_of_tire.color = Random.ColorHSV ();
	}
}
