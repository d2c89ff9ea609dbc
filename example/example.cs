// The start: does the engine's part and no more. It builds the garage (scene 0) and the level (scene 1)
// in code, sets the scripts' fields as the editor would, runs frames and plays one short session as a
// player would, printing what the scripts did. Placeholders stand for the art.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the game scripts. Main hooks build onto SceneManager.sceneLoaded and
/// loads scene 0, and each load runs garage or level to make the objects and fill the scripts'
/// public fields. Main then acts as the player through Input.Press and Release, direct calls to
/// menu handlers and PlayerLoop frames, printing state after each step. Objects are found again by
/// the names given here, so a name changed in a builder must also change in the lookups and tests.
/// PlayerPrefs and the scene list are static, so saves made in the garage are still there when the
/// level loads.
/// </summary>
public static class example {

	/// <summary>
	/// A new GameObject joins the scene list at once; an inactive one, and everything under it, is
	/// skipped by GameObject.Find.
	/// </summary>
	static GameObject obj (string name, bool active = true, GameObject parent = null) {
		GameObject g = new GameObject (name);
		g.SetActive (active);
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	static T add<T> (string name) where T : Component, new() {
		return obj (name).AddComponent<T> ();
	}

	/// <summary>
	/// Returns the object, for script fields typed GameObject that read the component back with
	/// GetComponent, as sus.fdis does with its Slider.
	/// </summary>
	static GameObject with<T> (string name, bool active = true) where T : Component, new() {
		GameObject g = obj (name, active);
		g.AddComponent<T> ();
		return g;
	}

	// a car as the editor holds it: controller, collider, four wheels and, under the front left one, a tyre
	static GameObject car (string name, GameObject parent) {
		GameObject c = obj (name, true, parent);
		c.tag = "Player";
		// Main and the restart test send this Collider to the restart trigger;
		// GetComponent<Collider> finds it first because the WheelColliders sit on the child wheel
		// objects.
		c.AddComponent<Collider> ();
		RCC_CarControllerV3 rcc = c.AddComponent<RCC_CarControllerV3> ();
		// Wheels are made in this order, so w[0] to w[3] are front left, front right, rear left
		// and rear right; each WheelCollider sits beside its RCC_WheelCollider, so suspension is
		// reached with GetComponent<WheelCollider>.
		RCC_WheelCollider[] w = new[] { "front left", "front right", "rear left", "rear right" }.Select (n => {
			GameObject wheel = obj (n, true, c);
			wheel.AddComponent<WheelCollider> ();
			return wheel.AddComponent<RCC_WheelCollider> ();
		}).ToArray ();
		rcc.FrontLeftWheelCollider = w[0];
		rcc.FrontRightWheelCollider = w[1];
		rcc.RearLeftWheelCollider = w[2];
		rcc.RearRightWheelCollider = w[3];
		rcc.FrontLeftWheelTransform = w[0].transform;
		rcc.FrontRightWheelTransform = w[1].transform;
		// The tyre must be the front left wheel's first child, since Main and the tyre test read
		// it with GetChild (0); its car-named material, such as "1-m3 tyre", shows which car was
		// painted.
		obj ("tyre", true, w[0].gameObject).AddComponent<tire_color> ().color_of_tire = new Material { name = name + " tyre" };
		return c;
	}

	// prefabs are no part of a scene in the engine: here they wait under an inactive holder
	static car_ins showroom (GameObject prefabs) {
		car_ins ins = add<car_ins> ("showroom");
		ins.parent = obj ("parent");
		// The three cars sit under the inactive prefabs holder, so Find never returns them, only
		// copies placed under parent.
		ins.cars = new[] { "1-m3", "7-m5", "16-z4" }.Select (n => car (n, prefabs)).ToArray ();
		return ins;
	}

	static void sky_menu () {
		sky s = add<sky> ("sky menu");
		s.none = new Material { name = "no sky" };
		s.gunduz = new Material { name = "day sky" };
		s.gece = new Material { name = "night sky" };
		s.col = new Material { name = "desert sky" };
		s.light = obj ("light");
		RenderSettings.skybox = new Material { name = "scene sky" };
	}

	static GameObject label (string name) {
		// Labels start hidden, so their fade gets no Start or Update until they are shown.
		GameObject g = with<Text> (name, false);
		g.AddComponent<fade> ();
		return g;
	}

	static void garage () {
		GameObject prefabs = obj ("prefabs", false);
		car_ins ins = showroom (prefabs);
		apoilers spo = add<apoilers> ("spoiler menu");
		spo.spoilers = Enumerable.Range (0, 21).Select (i => obj ("spoiler " + i, true, prefabs)).ToArray ();
		spo.spoiler_point = obj ("spoiler point").transform;
		spo.spoiler_parent = obj ("spoiler");
		change_material paint = add<change_material> ("paint menu");
		paint.materials.Add (new Material { name = "body" });
		paint.materials.Add (new Material { name = "trim" });
		add<tire_color> ("tyre menu").parent = ins.parent;
		sus_menu sus = add<sus_menu> ("suspension menu");
		sus.parent = ins.parent;
		sus.fdis = with<Slider> ("front distance");
		sus.rdis = with<Slider> ("rear distance");
		sus.fcam = with<Slider> ("front camber");
		sus.rcam = with<Slider> ("rear camber");
		sus.fspr = with<Slider> ("front spring");
		sus.rspr = with<Slider> ("rear spring");
		sus.fdam = with<Slider> ("front damper");
		sus.rdam = with<Slider> ("rear damper");
		nitro_turbo nt = add<nitro_turbo> ("nitro turbo menu");
		nt.parent = ins.parent;
		nt.nos_text = label ("nitro off");
		nt.nos_text2 = label ("nitro on");
		nt.turbo_text = label ("turbo off");
		nt.turbo_text2 = label ("turbo on");
		sky_menu ();
		add<traffic> ("traffic menu");
		add<camera> ("turntable");
		NewBehaviourScript hide = add<NewBehaviourScript> ("hide on start");
		hide.a1 = obj ("loading text");
		hide.a2 = obj ("loading bar");
	}

	static void level () {
		showroom (obj ("prefabs", false));
		add<prefs> ("prefs");
		sky_menu ();
		GameObject button = with<Image> ("camera button");
		camera1 c1 = button.AddComponent<camera1> ();
		c1.cam_img1 = new Sprite { name = "camera 1" };
		c1.cam_img2 = new Sprite { name = "camera 2" };
		c1.cam_img3 = new Sprite { name = "camera 3" };
		button.GetComponent<Image> ().sprite = c1.cam_img2;
		c1.cam = with<SmoothFollow> ("main camera");
		c1.cam.AddComponent<OrbitCamera> ().enabled = false;
		c1.cam2 = obj ("second camera", false);
		c1.slider_x = with<Slider> ("orbit x", false);
		c1.slider_y = with<Slider> ("orbit y", false);
		c1.ok = obj ("ok", false);
		c1.objects = new[] { obj ("speedometer"), obj ("pause button") };
		Start_level sl = add<Start_level> ("start menu");
		sl.res = obj ("restart button", false);
		sl.qui = obj ("quit button", false);
		sl.clo = obj ("close button", false);
		sl.star = obj ("start button");
		sl.can1 = obj ("play interface", false);
		sl.can2 = obj ("controls", false);
		sl.can3 = obj ("start screen");
		sl.ins_point = obj ("spawn point", false);
		add<active_mission> ("mission panel");
		add<restart_level> ("restart trigger");
	}

	// builds the scene that SceneManager loads
	public static void build (Scene scene) {
		// Every index but 0 builds the level, so scenes 2 and 3, which a saved level can choose,
		// get the same objects.
		if (scene.buildIndex == 0)
			garage ();
		else
			level ();
	}

	public static void frames (int n) {
		for (int i = 0; i < n; i++)
			PlayerLoop.RunFrame (0.1f);
	}

	/// <summary>
	/// GameObject.Find returns only live objects, so this throws on a hidden one; on is used where
	/// an object may be hidden.
	/// </summary>
	public static T find<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	public static GameObject shown => GameObject.Find ("parent").transform.GetChild (0).gameObject;
	public static RCC_CarControllerV3 rcc => shown.GetComponent<RCC_CarControllerV3> ();
	static bool on (string name) => GameObject.Find (name) != null;
	static void say (string line) => System.Console.WriteLine (line);

	public static void Main () {
		// Must come before LoadScene, which clears the scene list and then raises sceneLoaded;
		// otherwise scene 0 would stay empty.
		SceneManager.sceneLoaded += build;
		SceneManager.LoadScene (0);
		frames (1);
		say ($"garage: car on show {shown.name}, spoiler {GameObject.Find ("spoiler").transform.GetChild (0).gameObject.name}, loading text shown {on ("loading text")}");

		// K counts as down for one frame only, as RunFrame clears the down set at its end;
		// releasing lets a later press count again.
		Input.Press (KeyCode.K);
		frames (1);
		Input.Release (KeyCode.K);
		say ($"K: car on show {shown.name}, saved car_index {PlayerPrefs.GetInt ("car_index")} (not bought)");
		find<car_ins> ("showroom").pressedback ();
		say ($"back: car on show {shown.name}");

		find<apoilers> ("spoiler menu").change_spo ();
		say ($"spoiler: {GameObject.Find ("spoiler").transform.GetChild (0).gameObject.name}, saved spoiler_index {PlayerPrefs.GetInt ("spoiler_index")}");

		change_material paint = find<change_material> ("paint menu");
		paint.change ();
		say ($"paint: body {paint.materials[0].color}, trim {paint.materials[1].color}");

		find<tire_color> ("tyre menu").change ();
		Material tyre = rcc.FrontLeftWheelTransform.GetChild (0).GetComponent<tire_color> ().color_of_tire;
		say ($"tyre: {tyre.name} {tyre.color}");

		sus_menu sus = find<sus_menu> ("suspension menu");
		// The handler reads the slider, so its value is set first; the value is saved under the
		// car's name plus f_sus_distance, here 1-m3f_sus_distance.
		sus.fdis.GetComponent<Slider> ().value = 0.2f;
		sus.fdiss ();
		say ($"front distance slider at 0.2: front left wheel {rcc.FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionDistance}, front right {rcc.FrontRightWheelCollider.GetComponent<WheelCollider> ().suspensionDistance}, saved {PlayerPrefs.GetFloat (shown.name + "f_sus_distance")}");

		nitro_turbo nt = find<nitro_turbo> ("nitro turbo menu");
		nt.nitro ();
		nt.turbo ();
		say ($"nitro and turbo off: useNOS {rcc.useNOS}, useTurbo {rcc.useTurbo}, saved {PlayerPrefs.GetInt ("usenitro")}/{PlayerPrefs.GetInt ("useturbo")}, labels shown {on ("nitro off")}/{on ("turbo off")}, alpha {nt.nos_text.GetComponent<Text> ().color.a}");
		// Fade takes Time.deltaTime / time from a shown label's alpha each frame: from 1, five
		// frames of 0.1 s with time 1 leave about 0.5.
		frames (5);
		say ($"half a second on: label alpha {nt.nos_text.GetComponent<Text> ().color.a}");

		find<sky> ("sky menu").sky3 ();
		find<traffic> ("traffic menu").traffic_on ();
		say ($"night sky and traffic on: saved sky {PlayerPrefs.GetInt ("sky")}, traffic {PlayerPrefs.GetInt ("traffic")}");

		Input.Press (KeyCode.Q);
		frames (10);
		Input.Release (KeyCode.Q);
		say ($"Q held 1 s: turntable at {GameObject.Find ("turntable").transform.eulerAngles.y} degrees");

		// the player's saved game
		PlayerPrefs.SetInt ("level", 12);
		find<sky> ("sky menu").load ();
		// The prefs script writes to the car during the level's first 61 frames; garage saves such
		// as 1-m3f_sus_distance 0.2 reach it because PlayerPrefs outlives the reload.
		frames (61);
		say ($"level 12: active scene {SceneManager.GetActiveScene ().buildIndex}, car on show {shown.name}, skybox {RenderSettings.skybox.name}, light on {on ("light")}");
		say ($"prefs over 61 frames: front left distance {rcc.FrontLeftWheelCollider.GetComponent<WheelCollider> ().suspensionDistance}, spring {rcc.RearLeftWheelCollider.GetComponent<WheelCollider> ().suspensionSpring.spring}, nitro {rcc.useNOS}, drive {rcc._wheelTypeChoise}, rev limit {rcc.maxEngineRPM}, gears {rcc.totalGears}, steer angle {rcc.highspeedsteerAngle}, ABS {rcc.ABS}");

		find<Start_level> ("start menu").clicked_start ();
		say ($"start: start screen {on ("start screen")}, play interface {on ("play interface")}");

		camera1 c1 = find<camera1> ("camera button");
		for (int i = 0; i < 3; i++) {
			c1.pressed ();
			if (i == 0) {
				// Only the first press opens the orbit mode with its sliders; the next frame's
				// OrbitCamera LateUpdate turns the camera, and the x slider sets the y angle, 45
				// degrees here.
				c1.slider_x.GetComponent<Slider> ().value = 45f;
				c1.value_changed ();
			}
			frames (1);
			say ($"camera press {i + 1}: sprite {c1.GetComponent<Image> ().sprite.name}, main camera {on ("main camera")}, orbit {c1.cam.GetComponent<OrbitCamera> ().enabled} at {c1.cam.transform.eulerAngles.y} degrees, second camera {on ("second camera")}, sliders {on ("orbit x")}, speedometer {on ("speedometer")}");
		}

		active_mission panel = find<active_mission> ("mission panel");
		panel.close ();
		say ($"panel closed: shown {on ("mission panel")}");
		panel.active ();
		say ($"panel opened: shown {on ("mission panel")}");

		// SendMessage finds OnTriggerStay by name; the car's Collider makes the trigger reload
		// scene 1, which rebuilds every object, start screen included.
		GameObject.Find ("restart trigger").SendMessage ("OnTriggerStay", shown.GetComponent<Collider> ());
		frames (1);
		say ($"car in the restart trigger: active scene {SceneManager.GetActiveScene ().buildIndex}, start screen {on ("start screen")}, car on show {shown.name}");
	}
}
