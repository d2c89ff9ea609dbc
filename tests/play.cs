using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the engine's state is static
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// loads the example's scenes, as the program joins the scripts, and runs their first frames
static class play {

	static play () {
		SceneManager.sceneLoaded += example.build;
	}

	// with the prefs that the test saved before
	public static void load (int scene, int frames = 1) {
		SceneManager.LoadScene (scene);
		example.frames (frames);
	}

	public static WheelCollider wheel (RCC_WheelCollider w) => w.GetComponent<WheelCollider> ();
}
