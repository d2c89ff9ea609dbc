/*
 * Checks the level scripts with xUnit, starting each test from cleared PlayerPrefs and play.load
 * (1). It covers the prefs script that puts saved settings and defaults on the car during its
 * first frames, the camera button's three modes, the start button, the mission panel and the
 * restart trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class level_tests {

	public level_tests () {
		PlayerPrefs.DeleteAll ();
	}

	[Fact]
	public void prefs_puts_saved_settings_and_defaults_on_the_car () {
		// Saved car_index 1 shows 7-m5, so its suspension keys start with "7-m5"; a saved usenitro
		// of 1 keeps nitro off, and a saved abs of 1 turns ABS on with threshold 0.25.
		PlayerPrefs.SetInt ("car_index", 1);
		PlayerPrefs.SetFloat ("7-m5r_sus_distance", 0.2f);
		PlayerPrefs.SetInt ("usenitro", 1);
		PlayerPrefs.SetInt ("abs", 1);
		play.load (1);
		RCC_CarControllerV3 car = example.rcc;
		// the car's own value, put back by prefs over its frames
		car.useNOS = true;
		example.frames (60);
		Assert.Equal ("7-m5", car.gameObject.name);
		Assert.Equal (0.2f, play.wheel (car.RearRightWheelCollider).suspensionDistance);
		Assert.Equal (0.135f, play.wheel (car.FrontLeftWheelCollider).suspensionDistance);
		Assert.Equal (4500f, play.wheel (car.FrontRightWheelCollider).suspensionSpring.damper);
		Assert.False (car.useNOS);
		Assert.True (car.useTurbo);
		// With nothing saved for them, prefs sets rev limit 5450, five gears and a steer angle of
		// 35.
		Assert.Equal (5450f, car.maxEngineRPM);
		Assert.Equal (5, car.totalGears);
		Assert.Equal (35f, car.highspeedsteerAngle);
		Assert.Equal (-35f, car.FrontRightWheelTransform.eulerAngles.y);
		Assert.True (car.ABS);
		Assert.Equal (0.25f, car.ABSThreshold);
		Assert.False (car.steeringHelper);
	}

	[Fact]
	public void prefs_does_nothing_while_create_menu_is_set () {
		// While create_menu is 1, prefs changes nothing: the car keeps six gears and a suspension
		// distance of 0.
		PlayerPrefs.SetInt ("create_menu", 1);
		play.load (1, 61);
		Assert.Equal (6, example.rcc.totalGears);
		Assert.Equal (0f, play.wheel (example.rcc.FrontLeftWheelCollider).suspensionDistance);
	}

	[Fact]
	public void prefs_stops_after_61_frames () {
		// After 60 frames, the next frame still applies the rev limiter as 7500, and clearing
		// cutter one frame later changes nothing, so prefs has stopped.
		play.load (1, 60);
		PlayerPrefs.SetInt ("cutter", 1);
		example.frames (1);
		Assert.Equal (7500f, example.rcc.maxEngineRPM);
		PlayerPrefs.SetInt ("cutter", 0);
		example.frames (1);
		Assert.Equal (7500f, example.rcc.maxEngineRPM);
	}

	[Theory]
	[InlineData (0, RCC_CarControllerV3.WheelType.RWD)]
	[InlineData (1, RCC_CarControllerV3.WheelType.FWD)]
	[InlineData (2, RCC_CarControllerV3.WheelType.AWD)]
	public void prefs_puts_the_saved_drive_type (int saved, RCC_CarControllerV3.WheelType type) {
		PlayerPrefs.SetInt ("1-m3wheel_type", saved);
		play.load (1, 61);
		Assert.Equal (type, example.rcc._wheelTypeChoise);
	}

	[Fact]
	public void camera_button_goes_through_the_three_modes () {
		play.load (1);
		camera1 c1 = example.find<camera1> ("camera button");
		GameObject speedometer = c1.objects[0];
		c1.pressed ();
		Assert.True (c1.cam.GetComponent<OrbitCamera> ().enabled);
		Assert.False (c1.cam.GetComponent<SmoothFollow> ().enabled);
		Assert.False (c1.cam.GetComponent<OrbitCamera> ().autoRotateOn);
		Assert.True (c1.slider_x.activeSelf);
		Assert.False (speedometer.activeSelf);
		c1.slider_x.GetComponent<Slider> ().value = 30f;
		c1.slider_y.GetComponent<Slider> ().value = 10f;
		c1.value_changed ();
		example.frames (1);
		Assert.Equal (30f, c1.cam.transform.eulerAngles.y);
		Assert.Equal (10f, c1.cam.transform.eulerAngles.x);
		c1.pressed ();
		Assert.False (c1.cam.activeSelf);
		Assert.True (c1.cam2.activeSelf);
		Assert.False (c1.ok.activeSelf);
		Assert.True (speedometer.activeSelf);
		c1.pressed ();
		Assert.True (c1.cam.activeSelf);
		Assert.True (c1.cam.GetComponent<SmoothFollow> ().enabled);
		Assert.False (c1.cam2.activeSelf);
		Assert.Same (c1.cam_img2, c1.GetComponent<Image> ().sprite);
	}

	[Fact]
	public void start_button_swaps_start_screen_for_play_interface () {
		play.load (1);
		Start_level sl = example.find<Start_level> ("start menu");
		sl.clicked_start ();
		Assert.False (sl.star.activeSelf);
		Assert.False (sl.can3.activeSelf);
		Assert.True (sl.can1.activeSelf && sl.can2.activeSelf && sl.res.activeSelf && sl.qui.activeSelf && sl.clo.activeSelf && sl.ins_point.activeSelf);
	}

	[Fact]
	public void panel_closes_and_opens () {
		play.load (1);
		active_mission panel = example.find<active_mission> ("mission panel");
		panel.close ();
		Assert.False (panel.gameObject.activeSelf);
		panel.active ();
		Assert.True (panel.gameObject.activeSelf);
	}

	[Fact]
	public void only_the_player_in_the_trigger_reloads_the_level () {
		play.load (1);
		GameObject trigger = GameObject.Find ("restart trigger");
		// An untagged ball's Collider leaves the trigger in place; the car's Collider reloads
		// scene 1, so Find then returns a rebuilt trigger.
		GameObject ball = new GameObject ("ball");
		trigger.SendMessage ("OnTriggerStay", ball.AddComponent<Collider> ());
		Assert.Same (trigger, GameObject.Find ("restart trigger"));
		trigger.SendMessage ("OnTriggerStay", example.shown.GetComponent<Collider> ());
		Assert.NotSame (trigger, GameObject.Find ("restart trigger"));
		Assert.Equal (1, UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);
	}
}
