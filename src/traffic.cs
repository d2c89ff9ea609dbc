/*
 * Stores the traffic flag in PlayerPrefs: traffic_on writes 1, traffic_off writes 0.
 */
using UnityEngine;

public class traffic : MonoBehaviour {
	
	public void traffic_on(){
		PlayerPrefs.SetInt ("traffic", 1);
	}

	public void traffic_off(){
		PlayerPrefs.SetInt ("traffic", 0);
	}
}
