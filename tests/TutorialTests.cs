/*
 * Moves the player to x 0, 20, 45 and 11.5 in turn and checks that only the matching tip is fully
 * opaque. At x 101 the tutorial object must be destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests {
	[Fact]
	public void Each_tip_shows_in_its_stretch_and_the_tips_go_past_100() {
		Play.Fresh();
		GameObject player = null, tutorial = null;
		Host.Build(() => {
			player = Scenes.Core(0).player;
			tutorial = Scenes.Tutorial();
		});
		Text[] tips = tutorial.GetComponentsInChildren<Text>();
		float[] xs = { 0, 20, 45, 11.5f };
		for (int stretch = 0; stretch < xs.Length; stretch++) {
			player.transform.position = new Vector3(xs[stretch], Scenes.GroundY, 0);
			Host.Frame();
			// Tip i has alpha 1 only when i equals the stretch index; every other tip has alpha 0.
			for (int i = 0; i < tips.Length; i++)
				Assert.Equal(i == stretch ? 1 : 0, tips[i].color.a);
		}
		player.transform.position = new Vector3(101, Scenes.GroundY, 0);
		Host.Frame();
		Assert.True(tutorial == null);
	}
}
