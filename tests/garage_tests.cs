/*
 * Checks the garage scripts with xUnit. Each test clears PlayerPrefs, saves any starting values
 * and calls play.load (0). It then drives the menus by direct calls, key presses or frames and
 * asserts the car on show, the saved keys and which objects are active. PlayerPrefs is a static
 * dictionary shared by all tests, so only the constructor's reset keeps one test's saves out of
 * the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class garage_tests {

	/// <summary>
	/// xUnit builds a fresh instance for every test, so this reset runs before each one.
	/// </summary>
	public garage_tests () {
		PlayerPrefs.DeleteAll ();
	}

	[Fact]
	public void showroom_shows_saved_car_and_wraps_both_ways () {
		// Index 2 is the third car, 16-z4; K from the last car wraps to 1-m3, change_pre from the
		// first wraps back, and parent never holds more than one car.
		PlayerPrefs.SetInt ("car_index", 2);
		play.load (0);
		Assert.Equal ("16-z4", example.shown.name);
		Input.Press (KeyCode.K);
		example.frames (1);
		Input.Release (KeyCode.K);
		Assert.Equal ("1-m3", example.shown.name);
		example.find<car_ins> ("showroom").change_pre ();
		Assert.Equal ("16-z4", example.shown.name);
		Assert.Equal (1, GameObject.Find ("parent").transform.childCount);
	}

	[Fact]
	public void saved_car_past_the_list_starts_at_0 () {
		// Index 3 is past the three cars, so the showroom falls back to 0 and rewrites the saved
		// index.
		PlayerPrefs.SetInt ("car_index", 3);
		play.load (0);
		Assert.Equal ("1-m3", example.shown.name);
		Assert.Equal (0, PlayerPrefs.GetInt ("car_index"));
	}

	[Fact]
	public void browsing_keeps_the_saved_car_until_one_is_bought () {
		play.load (0);
		car_ins ins = example.find<car_ins> ("showroom");
		ins.change_next ();
		Assert.Equal ("7-m5", example.shown.name);
		Assert.Equal (0, PlayerPrefs.GetInt ("car_index"));
		ins.pressedback ();
		GameObject before = example.shown;
		Assert.Equal ("1-m3", before.name);
		// instance replaces the shown car with a new copy of the same one; only pressedbuy, with
		// 7isbuyyed set, saves index 1.
		ins.instance ();
		Assert.NotSame (before, example.shown);
		Assert.Equal ("1-m3", example.shown.name);
		ins.change_next ();
		PlayerPrefs.SetInt ("7isbuyyed", 1);
		ins.pressedbuy ();
		Assert.Equal (1, PlayerPrefs.GetInt ("car_index"));
	}

	[Fact]
	public void spoilers_go_on_from_saved_and_wrap_after_20 () {
		// From 19, one change gives spoiler 20 and the next wraps to 0, saving 0, with only one
		// spoiler under the holder.
		PlayerPrefs.SetInt ("spoiler_index", 19);
		play.load (0);
		Transform spoiler = GameObject.Find ("spoiler").transform;
		Assert.Equal ("spoiler 19", spoiler.GetChild (0).gameObject.name);
		apoilers spo = example.find<apoilers> ("spoiler menu");
		spo.change_spo ();
		Assert.Equal ("spoiler 20", spoiler.GetChild (0).gameObject.name);
		spo.change_spo ();
		Assert.Equal ("spoiler 0", spoiler.GetChild (0).gameObject.name);
		Assert.Equal (0, PlayerPrefs.GetInt ("spoiler_index"));
		Assert.Equal (1, spoiler.childCount);
	}

	[Fact]
	public void paint_gives_one_colour_or_one_each_and_none_when_not_changeable () {
		play.load (0);
		change_material paint = example.find<change_material> ("paint menu");
		paint.is_Changeable = false;
		paint.change ();
		// default (Color) is all zeros, so this shows the paint was left untouched.
		Assert.Equal (default (Color), paint.materials[0].color);
		paint.is_Changeable = true;
		paint.change ();
		Assert.Equal (1f, paint.materials[0].color.a);
		Assert.Equal (paint.materials[0].color, paint.materials[1].color);
		paint.diff = true;
		paint.change ();
		Assert.NotEqual (paint.materials[0].color, paint.materials[1].color);
	}

	[Fact]
	public void tyre_colour_goes_on_the_shown_car () {
		play.load (0);
		example.find<tire_color> ("tyre menu").change ();
		Material tyre = example.rcc.FrontLeftWheelTransform.GetChild (0).GetComponent<tire_color> ().color_of_tire;
		Assert.Equal ("1-m3 tyre", tyre.name);
		Assert.Equal (1f, tyre.color.a);
	}

	[Fact]
	public void nitro_and_turbo_flip_the_saved_flag_the_car_and_the_labels () {
		// A saved usenitro of 1 means nitro off. Each call flips the car, the save and the label.
		// The shown label fades from alpha 1 to 0 in ten frames of 0.1 s, one second at the
		// default fade time.
		PlayerPrefs.SetInt ("usenitro", 1);
		play.load (0);
		Assert.False (example.rcc.useNOS);
		Assert.True (example.rcc.useTurbo);
		nitro_turbo nt = example.find<nitro_turbo> ("nitro turbo menu");
		nt.nitro ();
		Assert.True (example.rcc.useNOS);
		Assert.Equal (0, PlayerPrefs.GetInt ("usenitro"));
		Assert.True (nt.nos_text2.activeSelf);
		Assert.Equal (1f, nt.nos_text2.GetComponent<Text> ().color.a);
		example.frames (10);
		Assert.Equal (0f, nt.nos_text2.GetComponent<Text> ().color.a);
		nt.nitro ();
		Assert.False (example.rcc.useNOS);
		Assert.Equal (1, PlayerPrefs.GetInt ("usenitro"));
		Assert.True (nt.nos_text.activeSelf);
		Assert.False (nt.nos_text2.activeSelf);
		nt.nitro ();
		Assert.False (nt.nos_text.activeSelf);
		nt.turbo ();
		Assert.False (example.rcc.useTurbo);
		Assert.Equal (1, PlayerPrefs.GetInt ("useturbo"));
		Assert.True (nt.turbo_text.activeSelf);
		nt.turbo ();
		Assert.True (example.rcc.useTurbo);
		Assert.Equal (0, PlayerPrefs.GetInt ("useturbo"));
		Assert.True (nt.turbo_text2.activeSelf);
		Assert.False (nt.turbo_text.activeSelf);
		nt.turbo ();
		Assert.False (nt.turbo_text2.activeSelf);
	}

	[Fact]
	public void suspension_starts_from_defaults_and_saved_values () {
		// With nothing else saved the car gets distance 0.135, spring 35000 and damper 4500, and
		// these defaults are saved too; the saved rear camber is read from a key made of the car's
		// name.
		PlayerPrefs.SetFloat ("1-m3r_camber", 3f);
		play.load (0);
		sus_menu sus = example.find<sus_menu> ("suspension menu");
		RCC_CarControllerV3 car = example.rcc;
		Assert.Equal (0.135f, play.wheel (car.FrontRightWheelCollider).suspensionDistance);
		Assert.Equal (35000f, play.wheel (car.RearLeftWheelCollider).suspensionSpring.spring);
		Assert.Equal (4500f, play.wheel (car.RearRightWheelCollider).suspensionSpring.damper);
		Assert.Equal (3f, car.RearLeftWheelCollider.camber);
		Assert.Equal (0f, car.FrontLeftWheelCollider.camber);
		Assert.Equal (0.135f, PlayerPrefs.GetFloat ("1-m3f_sus_distance"));
		Assert.Equal (0.135f, sus.rdis.GetComponent<Slider> ().value);
		Assert.Equal (3f, sus.rcam.GetComponent<Slider> ().value);
		Assert.Equal (4500f, sus.fdam.GetComponent<Slider> ().value);
	}

	[Fact]
	public void suspension_handlers_set_only_their_own_wheels () {
		play.load (0);
		sus_menu sus = example.find<sus_menu> ("suspension menu");
		RCC_CarControllerV3 car = example.rcc;
		// The front spring handler leaves the rear wheels at 35000; the rear camber handler leaves
		// the front wheels at 0.
		sus.fspr.GetComponent<Slider> ().value = 20000f;
		sus.fsprr ();
		Assert.Equal (20000f, play.wheel (car.FrontLeftWheelCollider).suspensionSpring.spring);
		Assert.Equal (4500f, play.wheel (car.FrontRightWheelCollider).suspensionSpring.damper);
		Assert.Equal (35000f, play.wheel (car.RearLeftWheelCollider).suspensionSpring.spring);
		Assert.Equal (20000f, PlayerPrefs.GetFloat ("1-m3f_sus_spring"));
		sus.rcam.GetComponent<Slider> ().value = 2.7f;
		sus.rcamm ();
		Assert.Equal (2.7f, car.RearRightWheelCollider.camber);
		Assert.Equal (0f, car.FrontLeftWheelCollider.camber);
		Assert.Equal (2.7f, PlayerPrefs.GetFloat ("1-m3r_camber"));
	}

	[Theory]
	[InlineData (1, "no sky")]
	[InlineData (2, "day sky")]
	[InlineData (3, "night sky")]
	[InlineData (4, "desert sky")]
	public void sky_choice_is_saved_and_put_in_place_on_start (int choice, string skybox) {
		play.load (0);
		Assert.Equal ("scene sky", RenderSettings.skybox.name);
		// Calls sky1 to sky4 by name; only after the reload does the saved choice replace "scene
		// sky", and only night hides the light.
		typeof (sky).GetMethod ("sky" + choice).Invoke (example.find<sky> ("sky menu"), null);
		play.load (0);
		Assert.Equal (skybox, RenderSettings.skybox.name);
		Assert.Equal (choice != 3, GameObject.Find ("light") != null);
	}

	[Theory]
	[InlineData (12, 1)]
	[InlineData (25, 2)]
	[InlineData (39, 3)]
	[InlineData (9, 0)]
	[InlineData (40, 0)]
	public void load_picks_the_scene_from_the_saved_level (int level, int scene) {
		PlayerPrefs.SetInt ("level", level);
		play.load (0);
		GameObject garage = GameObject.Find ("sky menu");
		garage.GetComponent<sky> ().load ();
		Assert.Equal (scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);
		// The same sky menu object is found only when no reload happened, as sky.load stays on
		// scene 0 for levels 9 and 40.
		Assert.Equal (scene == 0, GameObject.Find ("sky menu") == garage);
	}

	[Fact]
	public void traffic_choice_is_saved () {
		play.load (0);
		example.find<traffic> ("traffic menu").traffic_on ();
		Assert.Equal (1, PlayerPrefs.GetInt ("traffic"));
		example.find<traffic> ("traffic menu").traffic_off ();
		Assert.Equal (0, PlayerPrefs.GetInt ("traffic"));
	}

	[Fact]
	public void turntable_turns_while_q_is_held () {
		play.load (0);
		Input.Press (KeyCode.Q);
		example.frames (10);
		Input.Release (KeyCode.Q);
		example.frames (5);
		// Ten frames held give 20 degrees, and the five frames after release add nothing; the 3 is
		// the number of decimal places compared.
		Assert.Equal (20f, GameObject.Find ("turntable").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void both_objects_are_hidden_on_start () {
		play.load (0);
		NewBehaviourScript hide = example.find<NewBehaviourScript> ("hide on start");
		Assert.False (hide.a1.activeSelf);
		Assert.False (hide.a2.activeSelf);
	}
}
