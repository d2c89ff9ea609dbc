using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the engine's state is static
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// loads the example's scenes, as the program joins the scripts, and runs their frames
static class play {

	static play () {
		SceneManager.sceneLoaded += example.build;
	}

	// with the prefs that the test saved before
	public static void load (int scene, int frames = 1) {
		SceneManager.LoadScene (scene);
		run (frames);
	}

	public static void run (int frames) {
		for (int i = 0; i < frames; i++)
			PlayerLoop.RunFrame (0.1f);
	}

	public static T find<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	public static GameObject shown => GameObject.Find ("parent").transform.GetChild (0).gameObject;
	public static RCC_CarControllerV3 car => shown.GetComponent<RCC_CarControllerV3> ();
	public static WheelCollider wheel (RCC_WheelCollider w) => w.GetComponent<WheelCollider> ();
}
