/*
 * Checks the pause button: p sets Time.timeScale to 0 and shows the paused text and sound button,
 * and invoking the button's onClick restores 1. Build keeps the rig and the pause object in fields
 * for both tests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests {
	Rig rig;
	GameObject pause;

	void Build() {
		Play.Fresh();
		Host.Build(() => {
			rig = Scenes.Core(0);
			pause = Scenes.Pause();
		});
		Host.Frame();
	}

	[Fact]
	public void P_stops_time_and_shows_the_paused_text_and_the_button_resumes() {
		Build();
		pauseButton_script script = pause.GetComponent<pauseButton_script>();
		Host.PressKey("p");
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(script.pausedText.activeSelf && script.soundButton.activeSelf);
		float x = rig.player.transform.position.x;
		Host.HoldKey("right", true);
		Host.Frame(10);
		// With time stopped, ten frames of holding right leave x unchanged. After resuming, ten
		// frames must move the player more than one unit.
		Assert.Equal(x, rig.player.transform.position.x);
		pause.GetComponent<Button>().onClick.Invoke();
		Host.Frame(10);
		Assert.Equal(1, Time.timeScale);
		Assert.False(script.pausedText.activeSelf || script.soundButton.activeSelf);
		Assert.True(rig.player.transform.position.x > x + 1);
	}

	[Fact]
	public void The_pause_button_hides_when_the_player_dies() {
		Build();
		Host.Frame(30);
		// Thirty frames pass before the damage. healthDamage(100) must kill the player within 3
		// frames, and the pause object is then inactive.
		rig.player.GetComponent<playerHealth>().healthDamage(100);
		Host.Frame(3);
		Assert.True(rig.player.GetComponent<playerHealth>().dead);
		Assert.False(pause.activeSelf);
	}
}
