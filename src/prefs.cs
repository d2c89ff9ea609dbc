/*
 * Applies a car's saved tuning from PlayerPrefs to the RCC_CarControllerV3 on the first child of
 * the object named parent. Update runs four loaders in a fixed order, rebuilding the torque curve
 * after each, for at most 61 frames and only while create_menu reads 0. load_suspension must run
 * first because it sets name, the car-name prefix that load_engine needs for the drive type key.
 * Unset keys read as 0, so most loaders write a default back when they see 0.
 */
using UnityEngine;

public class prefs : MonoBehaviour {

	public GameObject parent;
	string name;

	GameObject car;
	/// <summary>
	/// JointSpring is a struct, so it is kept in a field to let the spring and damper set in
	/// separate steps both reach the final assignment; targetPosition stays 0.
	/// </summary>
	JointSpring fspring;
	JointSpring rspring;

	/// <summary>
	/// Counts the frames the loaders have run; at 61 Update stops applying settings.
	/// </summary>
	int frames = 0;

	RCC_CarControllerV3.WheelType wheeltype;

	// Use this for initialization
	void Start () {
		parent = GameObject.Find ("parent");
	}
	
	// Update is called once per frame
	void Update () {
		// With frames starting at 0, the body runs on frames 0 through 60, so 61 times; a nonzero
		// create_menu skips it without advancing the counter.
		if (PlayerPrefs.GetInt ("create_menu") == 0 && frames < 61) {

			load_suspension ();
			parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().TorqueCurve ();
			load_nitro_turbo ();
			parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().TorqueCurve ();
			load_engine ();
			parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().TorqueCurve ();
			load_steering ();
			parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().TorqueCurve ();

			frames++;
		}
	}

	void load_steering(){
		// loading
		car = parent.transform.GetChild (0).gameObject;

		// max angle
		if (PlayerPrefs.GetInt ("maxangle") == 0)
			PlayerPrefs.SetInt ("maxangle", 35);
		
		// Example: with maxangle unset, 35 is stored first, both front wheel transforms get a Y
		// rotation of -35 and highspeedsteerAngle becomes 35.
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelTransform.eulerAngles =
			new Vector3 (0f, -PlayerPrefs.GetInt ("maxangle"), 0f);
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelTransform.eulerAngles =
			new Vector3 (0f, -PlayerPrefs.GetInt ("maxangle"), 0f);
		car.GetComponent<RCC_CarControllerV3> ().highspeedsteerAngle = PlayerPrefs.GetInt ("maxangle");

		// ABS
		if (PlayerPrefs.GetInt ("abs") == 1) {
			// Each aid turns on only when its flag is exactly 1, and any other value, including an
			// unset key, turns it off. When it is on, a strength of 0 counts as unset and is
			// replaced, so ABS gets 0.25 the first time.
			car.GetComponent<RCC_CarControllerV3> ().ABS = true;
			if (PlayerPrefs.GetFloat ("abss") == 0)
				PlayerPrefs.SetFloat ("abss", 0.25f);
			car.GetComponent<RCC_CarControllerV3> ().ABSThreshold = PlayerPrefs.GetFloat ("abss");
		} else
			car.GetComponent<RCC_CarControllerV3> ().ABS = false;

		// ESP
		if (PlayerPrefs.GetInt ("esp") == 1) {
			car.GetComponent<RCC_CarControllerV3> ().ESP = true;
			if (PlayerPrefs.GetFloat ("espp") == 0)
				PlayerPrefs.SetFloat ("espp", 0.25f);
			car.GetComponent<RCC_CarControllerV3> ().ESPStrength = PlayerPrefs.GetFloat ("espp");
		} else
			car.GetComponent<RCC_CarControllerV3> ().ESP = false;

		// TCS
		if (PlayerPrefs.GetInt ("tcs") == 1) {
			car.GetComponent<RCC_CarControllerV3> ().TCS = true;
			if (PlayerPrefs.GetFloat ("tcss") == 0)
				PlayerPrefs.SetFloat ("tcss", 0.25f);
			car.GetComponent<RCC_CarControllerV3> ().TCSStrength = PlayerPrefs.GetFloat ("tcss");
		} else
			car.GetComponent<RCC_CarControllerV3> ().TCS = false;

		// Steering Helper
		if (PlayerPrefs.GetInt ("steer") == 1) {
			// The steering and traction helpers fall back to 0.1 rather than the 0.25 used for
			// ABS, ESP and TCS.
			car.GetComponent<RCC_CarControllerV3> ().steeringHelper = true;
			if (PlayerPrefs.GetFloat ("steerr") == 0)
				PlayerPrefs.SetFloat ("steerr", 0.1f);
			car.GetComponent<RCC_CarControllerV3> ().steerHelperStrength = PlayerPrefs.GetFloat ("steerr");
		} else
			car.GetComponent<RCC_CarControllerV3> ().steeringHelper = false;

		// Traction Helper
		if (PlayerPrefs.GetInt ("traction") == 1) {
			car.GetComponent<RCC_CarControllerV3> ().tractionHelper = true;
			if (PlayerPrefs.GetFloat ("tractionn") == 0)
				PlayerPrefs.SetFloat ("tractionn", 0.1f);
			car.GetComponent<RCC_CarControllerV3> ().tractionHelperStrength = PlayerPrefs.GetFloat ("tractionn");
		} else
			car.GetComponent<RCC_CarControllerV3> ().tractionHelper = false;
	}

	/// <summary>
	/// Drive type is read under the car name that load_suspension set.
	/// </summary>
	void load_engine(){
		// The key is name plus wheel_type, so each car keeps its own drive type: 0 RWD, 1 FWD, 2
		// AWD. Any other value matches no case and leaves wheeltype as it was from the previous
		// call.
		switch (PlayerPrefs.GetInt (name + "wheel_type")) {
		case 0:
			wheeltype = RCC_CarControllerV3.WheelType.RWD;
			break;
		case 1:
			wheeltype = RCC_CarControllerV3.WheelType.FWD;
			break;
		case 2:
			wheeltype = RCC_CarControllerV3.WheelType.AWD;
			break;
		}
		// Next the cutter flag picks maxEngineRPM: exactly 1 gives 7500, and any other value gives
		// 5450.
		parent.transform.GetChild (0).gameObject.GetComponent<RCC_CarControllerV3> ()._wheelTypeChoise = wheeltype;

		// cut
		if (PlayerPrefs.GetInt ("cutter") == 1)
			parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().maxEngineRPM = 7500f;
		else
			parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().maxEngineRPM = 5450f;

		// count
		if (PlayerPrefs.GetInt ("count") == 0) {
			// An unset or zero gear count is stored as 5 before totalGears reads it back, so with
			// no saved data the car gets five gears.
			PlayerPrefs.SetInt ("count", 5);
			parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().TorqueCurve ();
		} 
		parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().totalGears = PlayerPrefs.GetInt ("count");

		// torque reload
		parent.transform.GetChild (0).GetComponent<RCC_CarControllerV3> ().TorqueCurve ();
	}

	void load_nitro_turbo(){
		// nitro turbo
		car = parent.transform.GetChild (0).gameObject;
		// Same inverted convention as the nitro_turbo toggles: 0 or unset enables NOS and turbo,
		// and 1 disables them.
		if (PlayerPrefs.GetInt ("usenitro") == 0)
			car.GetComponent<RCC_CarControllerV3> ().useNOS = true;
		else
			car.GetComponent<RCC_CarControllerV3> ().useNOS = false;
		
		if (PlayerPrefs.GetInt ("useturbo") == 0)
			car.GetComponent<RCC_CarControllerV3> ().useTurbo = true;
		else
			car.GetComponent<RCC_CarControllerV3> ().useTurbo = false;
	}

	void load_suspension(){
		//sus
		car = parent.transform.GetChild (0).gameObject;
		// name is refreshed from the current car on every pass, so each suspension key is per car.
		// For example, a car named X reads Xf_sus_distance.
		name = car.name;
		// distence adi adi
		if (PlayerPrefs.GetFloat (name + "f_sus_distance") == 0)
			PlayerPrefs.SetFloat (name + "f_sus_distance", 0.135f);
		
		// Suspension distance, spring and damper default per axle to 0.135, 35000 and 4500 when
		// their key reads 0. Camber has no default and stays 0 when unset.
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = PlayerPrefs.GetFloat (name + "f_sus_distance");
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = PlayerPrefs.GetFloat (name + "f_sus_distance");
		if (PlayerPrefs.GetFloat (name + "r_sus_distance") == 0)
			PlayerPrefs.SetFloat (name + "r_sus_distance", 0.135f);
		
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = PlayerPrefs.GetFloat (name + "r_sus_distance");
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<WheelCollider> ().suspensionDistance = PlayerPrefs.GetFloat (name + "r_sus_distance");

		// camber camber
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<RCC_WheelCollider> ().camber = PlayerPrefs.GetFloat (name + "f_camber");
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<RCC_WheelCollider> ().camber = PlayerPrefs.GetFloat (name + "f_camber");
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<RCC_WheelCollider> ().camber = PlayerPrefs.GetFloat (name + "r_camber");
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<RCC_WheelCollider> ().camber = PlayerPrefs.GetFloat (name + "r_camber");

		// spring
		if (PlayerPrefs.GetFloat (name + "f_sus_spring") == 0)
			PlayerPrefs.SetFloat (name + "f_sus_spring", 35000f);
		// The spring is assigned with whatever damper fspring still holds from the previous pass
		// (0 on the first pass). It is assigned again below once the damper is set.
		fspring.spring = PlayerPrefs.GetFloat (name + "f_sus_spring");
		car.GetComponent<RCC_CarControllerV3> ().FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		car.GetComponent<RCC_CarControllerV3> ().FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = fspring;
		if (PlayerPrefs.GetFloat (name + "r_sus_spring") == 0)
			PlayerPrefs.SetFloat (name + "r_sus_spring", 35000f);
		rspring.spring = PlayerPrefs.GetFloat (name + "r_sus_spring");
		car.GetComponent<RCC_CarControllerV3> ().RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;
		car.GetComponent<RCC_CarControllerV3> ().RearRightWheelCollider.GetComponent<WheelCollider> ().suspensionSpring = rspring;

		// damper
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
	}
}
