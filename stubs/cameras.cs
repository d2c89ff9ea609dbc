// Stand-ins for the outside camera scripts OrbitCamera and SmoothFollow: the members that camera1 uses.
using UnityEngine;

public class OrbitCamera : MonoBehaviour {

	public bool autoRotateOn = true;
	public float rotationXAxis, rotationYAxis;

	// turns the camera to the set angles
	void LateUpdate () {
		transform.eulerAngles = new Vector3 (rotationXAxis, rotationYAxis, 0f);
	}
}

public class SmoothFollow : MonoBehaviour { }
