using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// the engine's state is static
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class nitro_turbo_tests {

	static GameObject label () {
		GameObject g = new GameObject ("label");
		g.AddComponent<Text> ();
		g.AddComponent<fade> ();
		return g;
	}

	[Fact]
	public void nitro_press_turns_it_off_and_fades_its_label () {
		PlayerPrefs.DeleteAll ();
		SceneManager.LoadScene (0);
		GameObject parent = new GameObject ("parent");
		GameObject car = new GameObject ("car");
		car.transform.parent = parent.transform;
		RCC_CarControllerV3 rcc = car.AddComponent<RCC_CarControllerV3> ();
		nitro_turbo nt = new GameObject ("menu").AddComponent<nitro_turbo> ();
		nt.parent = parent;
		nt.nos_text = label ();
		nt.nos_text2 = label ();
		nt.turbo_text = label ();
		nt.turbo_text2 = label ();
		PlayerLoop.RunFrame (0.1f);
		Assert.True (rcc.useNOS);

		nt.nitro ();
		Assert.False (rcc.useNOS);
		Assert.Equal (1, PlayerPrefs.GetInt ("usenitro"));
		Assert.False (nt.nos_text2.activeSelf);
		Assert.Equal (1f, nt.nos_text.GetComponent<Text> ().color.a);
		for (int i = 0; i < 10; i++)
			PlayerLoop.RunFrame (0.1f);
		Assert.Equal (0f, nt.nos_text.GetComponent<Text> ().color.a);
	}
}
