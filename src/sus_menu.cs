/*
 * Drives a suspension tuning menu for the car on the first child of parent, with its PlayerPrefs
 * keys prefixed by that car's name. Start loads each value, writing a default where a key reads 0,
 * applies the values to the four wheel colliders and sets the eight sliders to match. Each slider
 * handler then copies its slider value to both wheels of one axle and saves it under the same keys
 * that prefs reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class sus_menu : MonoBehaviour {

	public GameObject parent;
	/// <summary>
	/// Set only in Start. Every handler saves under this prefix, so the keys follow the car Start
	/// saw even if the child is later replaced.
	/// </summary>
	string name;

	GameObject car;
	/// <summary>
	/// Kept across calls because JointSpring is a struct. Each handler changes one member and
	/// reassigns the whole value, so the spring handler keeps the damper from Start or from the
	/// last damper change, and the reverse.
	/// </summary>
	JointSpring fspring;
	JointSpring rspring;

	/// <summary>
	/// One slider object per axle, f for the front wheels and r for the rear, for distance, camber,
	/// spring and damper. Each needs a Slider component.
	/// </summary>
	public GameObject fdis;
	public GameObject rdis;
	public GameObject fcam;
	public GameObject rcam;
	public GameObject fspr;
	public GameObject rspr;
	public GameObject fdam;
	public GameObject rdam;

	// Use this for initialization
	public void Start () {
		//load
		car = parent.transform.GetChild (0).gameObject;
		// Example: for a car named X with no saved data, the distance keys become 0.135, the
		// springs 35000, the dampers 4500, and camber stays 0.
		name = car.name;
		// Unset keys read 0, so an exact 0 saved from a slider is replaced by the default the next
		// time Start runs.
		if (PlayerPrefs.GetFloat (name + "f_sus_distance") == 0)
			PlayerPrefs.SetFloat (name + "f_sus_distance", 0.135f);
		
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = PlayerPrefs.GetFloat (name + "f_sus_distance");
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = PlayerPrefs.GetFloat (name + "f_sus_distance");
		if (PlayerPrefs.GetFloat (name + "r_sus_distance") == 0)
			PlayerPrefs.SetFloat (name + "r_sus_distance", 0.135f);
		
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = PlayerPrefs.GetFloat (name + "r_sus_distance");
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = PlayerPrefs.GetFloat (name + "r_sus_distance");

		//camber
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<RCC_WheelCollider> ().camber = PlayerPrefs.GetFloat (name + "f_camber");
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<RCC_WheelCollider> ().camber = PlayerPrefs.GetFloat (name + "f_camber");
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<RCC_WheelCollider> ().camber = PlayerPrefs.GetFloat (name + "r_camber");
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<RCC_WheelCollider> ().camber = PlayerPrefs.GetFloat (name + "r_camber");

		//spring
		if (PlayerPrefs.GetFloat (name + "f_sus_spring") == 0)
			PlayerPrefs.SetFloat (name + "f_sus_spring", 35000f);
		// The spring is assigned here while the damper is still whatever fspring held. The full
		// pair is assigned again once the damper is read below.
		fspring.spring = PlayerPrefs.GetFloat (name + "f_sus_spring");
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		if (PlayerPrefs.GetFloat (name + "r_sus_spring") == 0)
			PlayerPrefs.SetFloat (name + "r_sus_spring", 35000f);
		rspring.spring = PlayerPrefs.GetFloat (name + "r_sus_spring");
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;

		//damper
		if (PlayerPrefs.GetFloat (name + "f_sus_damper") == 0)
			PlayerPrefs.SetFloat (name + "f_sus_damper", 4500f);
		fspring.damper = PlayerPrefs.GetFloat (name + "f_sus_damper");
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		if (PlayerPrefs.GetFloat (name + "r_sus_damper") == 0)
			PlayerPrefs.SetFloat (name + "r_sus_damper", 4500f);
		rspring.damper = PlayerPrefs.GetFloat (name + "r_sus_damper");
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;

		// The sliders are filled only after the car has its values, from the same keys, so they
		// show what was applied. Slider.value clamps to the slider's range, so the displayed value
		// can differ from the stored one.
		fdis.GetComponent<Slider> ().value = PlayerPrefs.GetFloat (name + "f_sus_distance");
		rdis.GetComponent<Slider> ().value = PlayerPrefs.GetFloat (name + "r_sus_distance");
		fcam.GetComponent<Slider> ().value = PlayerPrefs.GetFloat (name + "f_camber");
		rcam.GetComponent<Slider> ().value = PlayerPrefs.GetFloat (name + "r_camber");
		fspr.GetComponent<Slider> ().value = PlayerPrefs.GetFloat (name + "f_sus_spring");
		rspr.GetComponent<Slider> ().value = PlayerPrefs.GetFloat (name + "r_sus_spring");
		fdam.GetComponent<Slider> ().value = PlayerPrefs.GetFloat (name + "f_sus_damper");
		rdam.GetComponent<Slider> ().value = PlayerPrefs.GetFloat (name + "r_sus_damper");
	}

	public void fdiss () {	
		// save
		car = parent.transform.GetChild (0).gameObject;
		// The car is looked up again on each call, but the key still uses the name from Start.
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = fdis.GetComponent<Slider> ().value;
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = fdis.GetComponent<Slider> ().value;
		PlayerPrefs.SetFloat (name + "f_sus_distance", fdis.GetComponent<Slider> ().value);
	}

	public void rdiss () {	
		car = parent.transform.GetChild (0).gameObject;
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = rdis.GetComponent<Slider> ().value;
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = rdis.GetComponent<Slider> ().value;
		PlayerPrefs.SetFloat (name + "r_sus_distance", rdis.GetComponent<Slider> ().value);
	}

	public void fcamm(){
		//save
		car = parent.transform.GetChild (0).gameObject;
		// Camber goes to the RCC_WheelCollider component, not to Unity's WheelCollider as
		// distance, spring and damper do.
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<RCC_WheelCollider> ().camber = fcam.GetComponent<Slider> ().value;
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<RCC_WheelCollider> ().camber = fcam.GetComponent<Slider> ().value;
		PlayerPrefs.SetFloat (name + "f_camber", fcam.GetComponent<Slider> ().value);
	}

	public void rcamm(){
		//save
		car = parent.transform.GetChild (0).gameObject;
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<RCC_WheelCollider> ().camber = rcam.GetComponent<Slider> ().value;
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<RCC_WheelCollider> ().camber = rcam.GetComponent<Slider> ().value;
		PlayerPrefs.SetFloat (name + "r_camber", rcam.GetComponent<Slider> ().value);
	}

	public void fsprr(){
		//save
		car = parent.transform.GetChild (0).gameObject;
		// Only the spring changes; fspring still carries the front damper, so reassigning the
		// struct keeps it.
		fspring.spring = fspr.GetComponent<Slider> ().value;
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		PlayerPrefs.SetFloat (name + "f_sus_spring", fspr.GetComponent<Slider> ().value);
	}

	public void rsprr(){
		//save
		car = parent.transform.GetChild (0).gameObject;
		// rspring is separate from fspring, so rear edits never touch the front axle.
		rspring.spring = rspr.GetComponent<Slider> ().value;
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;
		PlayerPrefs.SetFloat (name + "r_sus_spring", rspr.GetComponent<Slider> ().value);
	}

	public void fdamm(){
		//save
		car = parent.transform.GetChild (0).gameObject;
		// Only the damper changes; the spring stays as last loaded or edited.
		fspring.damper = fdam.GetComponent<Slider> ().value;
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		PlayerPrefs.SetFloat (name + "f_sus_damper", fdam.GetComponent<Slider> ().value);
	}

	public void rdamm(){
		//save
		car = parent.transform.GetChild (0).gameObject;
		// Writes the rear damper into rspring, keeping its spring, then saves the slider value
		// under name plus r_sus_damper.
		rspring.damper = rdam.GetComponent<Slider> ().value;
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;
		PlayerPrefs.SetFloat (name + "r_sus_damper", rdam.GetComponent<Slider> ().value);
	}
}
