/*
 * Stores a sky choice from 1 to 4 in PlayerPrefs and applies it at Start by swapping the render
 * skybox. Choice 3 also deactivates the light object. load opens a scene chosen from the level
 * key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sky : MonoBehaviour {

	public Material none;
	public Material gunduz;
	public Material gece;
	public Material col;

	public GameObject light;

	// Use this for initialization
	void Start () {
		load_sky ();
	}

	public void sky1(){
		PlayerPrefs.SetInt ("sky", 1);
	}

	public void sky2(){
		PlayerPrefs.SetInt ("sky", 2);
	}

	public void sky3(){
		PlayerPrefs.SetInt ("sky", 3);
	}

	public void sky4(){
		PlayerPrefs.SetInt ("sky", 4);
	}

	public void load(){
		// Integer division picks the scene: a level of 25 gives 2 and loads scene 2, and values
		// outside 10 to 39 load nothing.
		switch (PlayerPrefs.GetInt ("level") / 10) {
		case 1:
			SceneManager.LoadScene (1);
			break;
		case 2:
			SceneManager.LoadScene (2);
			break;
		case 3:
			SceneManager.LoadScene (3);
			break;
		}
	}

	public void load_sky(){
		// An unset sky reads 0, matches no case and keeps the scene's current skybox.
		switch (PlayerPrefs.GetInt ("sky")) {
		case 1:
			sky_none ();
			break;
		case 2:
			sky_gunduz ();
			break;
		case 3:
			sky_gece ();
			break;
		case 4:
			sky_col ();
			break;
		}
	}

	private void sky_gunduz(){
		RenderSettings.skybox = gunduz;
	}

	private void sky_gece(){
		//zaman
		RenderSettings.skybox = gece;
		//light
		light.SetActive(false);
	}

	private void sky_col(){
		RenderSettings.skybox = col;
	}

	private void sky_none(){
		RenderSettings.skybox = none;
	}
}
