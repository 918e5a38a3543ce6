/*
 * Checks playerHealth: infection by a zombie's touch, death and its effects, curing by a heart,
 * the grace period at the start, and how a kill fills the combo.
 */
using UnityEngine;
using Xunit;

public class HealthTests {
	[Fact]
	public void Zombie_touch_infects_the_player_who_dies_falls_apart_and_cries_out() {
		Play.Fresh();
		Rig rig = Play.Core(() => Scenes.ZombieUpright(-3));
		playerHealth health = rig.player.GetComponent<playerHealth>();
		AudioSource voice = Play.Tagged("PlayerMouth_Audio").GetComponent<AudioSource>();
		// Waits up to 60 frames for infection, so a zombie 3 units behind has time to reach the
		// player.
		for (int i = 0; i < 60 && !health.infected; i++)
			Host.Frame();
		Assert.True(health.infected);
		// Three frames after infection the player must be dead, with no children left under its
		// transform and both movement scripts disabled.
		Host.Frame(3);
		Assert.True(health.dead);
		Assert.Equal(0, rig.player.transform.childCount);
		Assert.False(rig.player.GetComponent<ContainerMove>().enabled);
		Assert.False(rig.anim.GetComponent<CharacterMove>().enabled);
		Assert.Equal("voice_deadAudio", voice.clip.name);
		Assert.True(voice.isPlaying);
	}

	[Fact]
	public void Heart_cures_an_infected_player() {
		Play.Fresh();
		GameObject heart = null;
		Rig rig = Play.Core(() => {
			Scenes.ZombieUpright(-3);
			heart = Scenes.Item("Heart", 0, 30);
		});
		playerHealth health = rig.player.GetComponent<playerHealth>();
		for (int i = 0; i < 60 && !health.infected; i++)
			Host.Frame();
		// Putting the heart 1.5 units above the player makes it touch within 3 frames. Health is
		// then expected back at 100.
		heart.transform.position = rig.player.transform.position + new Vector3(0, 1.5f, 0);
		Host.Frame(3);
		Assert.False(health.infected);
		Assert.False(health.dead);
		Assert.Equal(100, health.health);
	}

	[Fact]
	public void Zombie_touch_in_the_first_thirty_frames_is_ignored() {
		Play.Fresh();
		// A zombie only 1.5 units away touches almost at once. After 15 frames the player must be
		// right of x 0.2 and still neither infected nor dead.
		Rig rig = Play.Core(() => Scenes.ZombieUpright(-1.5f));
		Host.Frame(15);
		Assert.True(rig.player.transform.position.x > .2f);
		Assert.False(rig.player.GetComponent<playerHealth>().infected);
		Assert.False(rig.player.GetComponent<playerHealth>().dead);
	}

	/// <summary>
	/// Starting from a combo of 85, one kill is expected to leave it at 100 and reached when no
	/// cool-off is active. While killComboCooloff is true, it stays at 85 and is not reached.
	/// </summary>
	[Theory]
	[InlineData(false, 100, true)]
	[InlineData(true, 85, false)]
	public void A_kill_fills_the_combo_by_ten_up_to_full_but_not_while_it_cools_off(bool cooloff, float combo, bool full) {
		Play.Fresh();
		Rig rig = Play.Core(() => Scenes.ZombieUpright(5));
		playerHealth health = rig.player.GetComponent<playerHealth>();
		health.killCombo = 85;
		health.killComboCooloff = cooloff;
		Host.PressKey("z");
		Host.Frame(12);
		Assert.Equal(1, rig.hud.GetComponent<scoreInfoText>().killScore);
		Assert.Equal(combo, health.killCombo);
		Assert.Equal(full, health.killComboReached);
	}
}
