using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reloads the current scene while a Player-tagged collider stays inside this trigger.
/// </summary>
public class restart_level : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "Player") {
			// Loading by buildIndex restarts the active level whatever its name.
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		}
	}

}
