/*
 * Spawns zombies next to the core rig, or loads the boss scene, and checks zombie behaviour.
 * Upright zombies approach the player and face it. A ground zombie dies on the pencil, plays its
 * death clip and adds to kills and combo. Walker and staff zombies die on the tenth projectile and
 * are then removed. The boss spawns upright zombies and flashes red when hit.
 */
using UnityEngine;
using Xunit;

public class ZombieTests {
	[Theory]
	[InlineData(8f)]
	[InlineData(-8f)]
	public void Upright_zombie_walks_toward_the_player_and_turns_to_face_it(float x) {
		Play.Fresh();
		GameObject zombie = null;
		Play.Core(() => zombie = Scenes.ZombieUpright(x));
		Host.Frame(30);
		// Within 30 frames the zombie must close more than one unit of its distance, so with a
		// start of 8, |x| must end below 7.
		Assert.True(Mathf.Abs(zombie.transform.position.x) < Mathf.Abs(x) - 1);
		// Facing is read from the sign of localScale.x: positive for a start at x 8 and negative
		// for a start at -8.
		Assert.Equal(x > 0, zombie.transform.localScale.x > 0);
	}

	[Fact]
	public void Ground_zombie_crawls_into_the_pencil_dies_with_its_death_clip_and_is_counted() {
		Play.Fresh();
		GameObject zombie = null;
		Rig rig = Play.Core(() => zombie = Scenes.ZombieGround(3.5f));
		Zombie_KG_ground crawler = zombie.GetComponent<Zombie_KG_ground>();
		AudioSource voice = crawler.zombieAudio.GetComponent<AudioSource>();
		Host.Frame(10);
		// Crawling in from 3.5, the zombie passes 3.2 within 10 frames while still alive, and by
		// frame 50 it is dead.
		Assert.True(zombie.transform.position.x < 3.2f);
		Assert.False(crawler.dead);
		Host.Frame(40);
		Assert.True(crawler.dead);
		Assert.Equal("zombie_zDeath", voice.clip.name);
		Assert.True(voice.isPlaying);
		Assert.Equal(1, rig.hud.GetComponent<scoreInfoText>().killScore);
		Assert.Equal(10, rig.player.GetComponent<playerHealth>().killCombo);
	}

	[Theory]
	[InlineData("Zombie")]
	[InlineData("Zombie_staff")]
	public void Projectile_zombies_walk_up_and_die_of_ten_projectile_hits_counted_on_the_hud(string kind) {
		Play.Fresh();
		GameObject zombie = null;
		Rig rig = Play.Core(() => {
			zombie = kind == "Zombie" ? Scenes.ZombieWalker(8) : Scenes.ZombieStaff(8);
		});
		// Nine v presses, 15 frames apart, leave the zombie alive with killScore 0. The tenth
		// press kills it, and 100 more frames remove its object.
		for (int i = 0; i < 9; i++) {
			Host.PressKey("v");
			Host.Frame(15);
		}
		Assert.True(zombie.transform.position.x < 7);
		Assert.Equal(0, rig.hud.GetComponent<scoreInfoText>().killScore);
		Host.PressKey("v");
		Host.Frame(15);
		Assert.Equal(1, rig.hud.GetComponent<scoreInfoText>().killScore);
		Host.Frame(100);
		Assert.True(zombie == null);
	}

	[Fact]
	public void Boss_sends_zombies_and_turns_red_when_hit() {
		Play.Fresh();
		Play.Load(2, 80);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Enemy"), z => z.name == "Zombie_upright(Clone)");
		GameObject boss = Scenes.Named("bossZombie");
		// The player is moved to x 54 before firing. The boss is red 4 frames after the press and
		// white again 2 frames later.
		Play.Tagged("Player").transform.position = new Vector3(54, Scenes.GroundY, 0);
		Host.Frame();
		Host.PressKey("v");
		Host.Frame(4);
		Assert.Equal(Color.red, boss.GetComponent<SpriteRenderer>().color);
		Host.Frame(2);
		Assert.Equal(Color.white, boss.GetComponent<SpriteRenderer>().color);
	}
}
