// Stand-in for the outside car controller script RCC_CarControllerV3 and its RCC_WheelCollider:
// the members that the scripts in src/ set and call, written from those calls.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {

	public enum WheelType { FWD, RWD, AWD }
	public WheelType _wheelTypeChoise = WheelType.RWD;

	public bool useNOS, useTurbo;

	public RCC_WheelCollider FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider;
	public Transform FrontLeftWheelTransform, FrontRightWheelTransform;
	public float highspeedsteerAngle;

	public bool ABS, ESP, TCS, steeringHelper, tractionHelper;
	public float ABSThreshold, ESPStrength, TCSStrength, steerHelperStrength, tractionHelperStrength;

	public float maxEngineRPM = 7000f;
	public int totalGears = 6;

	// the top engine speed of each gear
	float[] gearRPM;

	public void TorqueCurve () {
		gearRPM = new float[totalGears];
		for (int i = 0; i < totalGears; i++)
			gearRPM[i] = maxEngineRPM * (i + 1) / totalGears;
	}
}

// sits beside the wheel's WheelCollider
public class RCC_WheelCollider : MonoBehaviour {

	public float camber;
}
