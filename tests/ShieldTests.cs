/*
 * Sets the player's kill combo directly and presses x to test the coin shield. At 100 the shield
 * makes three PowerupCoin objects around the player, sets invincibility and drops the combo to 10.
 * A zombie touching the shield uses up one coin and dies without infecting the player. At 80,
 * pressing x does nothing.
 */
using UnityEngine;
using Xunit;

public class ShieldTests {
	[Fact]
	public void Full_combo_and_x_give_orbiting_coins_and_invincibility() {
		Play.Fresh();
		Rig rig = Play.Core();
		playerHealth health = rig.player.GetComponent<playerHealth>();
		health.killCombo = 100;
		Host.Frame();
		Host.PressKey("x");
		Host.Frame(3);
		GameObject[] coins = GameObject.FindGameObjectsWithTag("PowerupCoin");
		Assert.Equal(3, coins.Length);
		foreach (GameObject coin in coins)
			Assert.True(Vector3.Distance(coin.transform.position, rig.player.transform.position) < 2.5f);
		// The first two coins must be over 1 apart, which shows they are spread around the player
		// rather than stacked.
		Assert.True(Vector3.Distance(coins[0].transform.position, coins[1].transform.position) > 1);
		Assert.True(health.invincible);
		Assert.False(health.killComboReached);
		Assert.Equal(10, health.killCombo);
	}

	[Fact]
	public void Zombie_touching_the_shielded_player_uses_up_a_coin_and_blows_apart() {
		Play.Fresh();
		GameObject zombie = null;
		// The zombie starts at x -3.5, behind the player at x 0, and has 60 frames to reach the
		// shield.
		Rig rig = Play.Core(() => zombie = Scenes.ZombieUpright(-3.5f));
		playerHealth health = rig.player.GetComponent<playerHealth>();
		health.killCombo = 100;
		Host.Frame();
		Host.PressKey("x");
		Host.Frame(60);
		Assert.Equal(2, health.powerupCoinNum);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("PowerupCoin").Length);
		Assert.False(health.infected);
		Assert.True(zombie.GetComponent<zombie_KG_upright>().dead);
	}

	[Fact]
	public void X_without_a_full_combo_does_nothing() {
		Play.Fresh();
		Rig rig = Play.Core();
		rig.player.GetComponent<playerHealth>().killCombo = 80;
		Host.PressKey("x");
		Host.Frame(3);
		Assert.Empty(GameObject.FindGameObjectsWithTag("PowerupCoin"));
		Assert.False(rig.player.GetComponent<playerHealth>().invincible);
	}
}
