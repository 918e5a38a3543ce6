/*
 * Checks the player's attacks by building a scene with Play.Core, pressing keys through Host and
 * stepping whole frames, then reading component fields. Each test calls Play.Fresh first. Zombies
 * are made inside the callback given to Play.Core and kept through a captured local for later
 * asserts. Coins finds thrown coins among Melee-tagged objects, and Hud reads the kill counter
 * from the rig's hud object.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AttackTests {
	/// <summary>
	/// Matches the exact name "flyingCoinPrefab(Clone)", so only instantiated copies of the flying
	/// coin count and other Melee-tagged objects are left out. An empty list means no coin is in
	/// flight.
	/// </summary>
	static List<GameObject> Coins() {
		List<GameObject> coins = new List<GameObject>();
		foreach (GameObject melee in GameObject.FindGameObjectsWithTag("Melee"))
			if (melee.name == "flyingCoinPrefab(Clone)")
				coins.Add(melee);
		return coins;
	}

	static scoreInfoText Hud(Rig rig) {
		return rig.hud.GetComponent<scoreInfoText>();
	}

	[Fact]
	public void Z_throws_a_coin_ahead_that_kills_a_zombie_and_the_hud_counts_it() {
		Play.Fresh();
		GameObject zombie = null;
		Rig rig = Play.Core(() => zombie = Scenes.ZombieUpright(7));
		Host.PressKey("z");
		Host.Frame(2);
		// Assert.Single fails on zero or several coins, so a plain z press must throw exactly one.
		GameObject coin = Assert.Single(Coins());
		Assert.True(coin.transform.position.x > rig.player.transform.position.x + 1);
		// Ten more frames let the coin reach the zombie at x 7. The coin must then be gone and the
		// pencil still at 5 health, so the kill comes from the coin alone.
		Host.Frame(10);
		Assert.True(zombie.GetComponent<zombie_KG_upright>().dead);
		Assert.Empty(Coins());
		Assert.Equal(1, Hud(rig).killScore);
		Assert.Equal(5, rig.pencil.GetComponent<hit_effect>().pencilHealth);
	}

	[Fact]
	public void Attack_boost_throws_three_coins() {
		Play.Fresh();
		Rig rig = Play.Core();
		// Setting attackBoost directly skips picking up an item. One z press is then expected to
		// throw three coins within a single frame.
		rig.anim.GetComponent<CharacterMove>().attackBoost = true;
		Host.PressKey("z");
		Host.Frame();
		Assert.Equal(3, Coins().Count);
	}

	[Fact]
	public void Pencil_kills_a_zombie_with_particles_and_a_hit_sound() {
		Play.Fresh();
		GameObject zombie = null;
		Rig rig = Play.Core(() => zombie = Scenes.ZombieUpright(2.5f));
		hit_effect pencil = rig.pencil.GetComponent<hit_effect>();
		AudioSource sound = Scenes.Named("playerEffect_audio").GetComponent<AudioSource>();
		// Steps at most 30 frames and stops once the zombie is dead. The test does not depend on
		// the exact frame of contact, but it still fails if the zombie never dies.
		for (int i = 0; i < 30 && !zombie.GetComponent<zombie_KG_upright>().dead; i++)
			Host.Frame();
		Assert.True(zombie.GetComponent<zombie_KG_upright>().dead);
		Assert.True(pencil.hitParticles.activeSelf);
		Assert.True(sound.isPlaying);
		Assert.StartsWith("note", sound.clip.name);
		// Health 4 here, against 5 after a coin kill, shows that one pencil hit costs one point.
		Assert.Equal(4, pencil.pencilHealth);
		Assert.Equal(1, Hud(rig).killScore);
		Host.Frame(8);
		Assert.False(pencil.hitParticles.activeSelf);
	}

	[Fact]
	public void Last_pencil_hit_wears_it_out_into_the_coin_sprite_without_a_collider() {
		Play.Fresh();
		Rig rig = Play.Core(() => Scenes.ZombieUpright(2.5f));
		hit_effect pencil = rig.pencil.GetComponent<hit_effect>();
		// Starting at 1 makes the first hit the last. Health reaches 0, the pencil shows its coin
		// sprite and its collider is disabled.
		pencil.pencilHealth = 1;
		Host.Frame(30);
		Assert.Equal(0, pencil.pencilHealth);
		Assert.Same(pencil.coin, rig.pencil.GetComponent<SpriteRenderer>().sprite);
		Assert.False(rig.pencil.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void V_throws_the_projectile_that_hurts_a_zombie_and_comes_back() {
		Play.Fresh();
		GameObject zombie = null;
		Rig rig = Play.Core(() => zombie = Scenes.ZombieWalker(6));
		ProjectileScript projectile = rig.projectile.GetComponent<ProjectileScript>();
		zombieScript walker = zombie.GetComponent<zombieScript>();
		Host.PressKey("v");
		Host.Frame();
		Assert.True(projectile.thrown);
		// One frame plus eleven more is the expected round trip to a walker 6 units away. The
		// projectile must end exactly on the player's position.
		Host.Frame(11);
		Assert.False(projectile.thrown);
		Assert.Equal(rig.player.transform.position, rig.projectile.transform.position);
		// The red bar's x scale is compared to 9 at 3 decimals, and the walker survives, so one
		// projectile hit does not kill it.
		Assert.Equal(9, walker.health_red.transform.localScale.x, 3);
		Assert.False(walker.dead);
	}

	[Fact]
	public void Projectile_that_hits_nothing_comes_back_from_its_reach() {
		Play.Fresh();
		Rig rig = Play.Core();
		ProjectileScript projectile = rig.projectile.GetComponent<ProjectileScript>();
		Host.PressKey("v");
		// With no target, the projectile is still out past x 12 after 25 frames. Ten more frames
		// bring it back onto the player.
		Host.Frame(25);
		Assert.True(projectile.thrown);
		Assert.True(rig.projectile.transform.position.x > 12);
		Host.Frame(10);
		Assert.False(projectile.thrown);
		Assert.Equal(rig.player.transform.position, rig.projectile.transform.position);
	}
}
