/*
 * Checks item drops and what each item does. Build starts a fresh scene with the core rig at 0 and
 * upright zombies at the given x positions, then steps one frame. Drop needs the rig field that
 * Build sets, so Build or an inline copy of it must run first. Drop puts a drop 1.5 units above a
 * target so it is taken in the next frames.
 */
using UnityEngine;
using Xunit;

public class ItemDropTests {
	Rig rig;

	void Build(params float[] uprights) {
		Play.Fresh();
		Host.Build(() => {
			rig = Scenes.Core(0);
			foreach (float x in uprights)
				Scenes.ZombieUpright(x);
		});
		Host.Frame();
	}

	// A drop that has picked its item, renamed as the kind wanted and moved onto the target.
	GameObject Drop(string kind, GameObject target) {
		GameObject drop = (GameObject)Object.Instantiate(rig.itemDrop);
		// A new drop takes an item name during its first frame, as the next test checks, so a name
		// set before that frame could be replaced.
		Host.Frame();
		drop.name = kind;
		drop.transform.position = target.transform.position + new Vector3(0, 1.5f, 0);
		return drop;
	}

	[Fact]
	public void A_drop_picks_an_item_and_loses_its_parachute_on_landing() {
		Build();
		GameObject drop = (GameObject)Object.Instantiate(rig.itemDrop);
		Host.Frame();
		Assert.Contains(drop.name, new[] { "speedItem", "growItem", "gravityItem" });
		// The sprite name follows the item: speedItem gives item_speed, gravityItem gives
		// item_gravity and growItem gives item_raygun.
		Assert.Equal("item_" + drop.name.Replace("Item", "").Replace("grow", "raygun"), drop.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(rig.levels.transform, drop.transform.parent);
		Assert.Equal(1, drop.transform.childCount);
		// After 90 frames the one child, the parachute in the test's name, is gone and the drop
		// rests less than one unit above the ground.
		Host.Frame(90);
		Assert.Equal(0, drop.transform.childCount);
		Assert.True(drop.transform.position.y < Scenes.GroundY + 1);
	}

	[Fact]
	public void Grow_and_speed_items_last_a_while_then_wear_off() {
		Build();
		GameObject grow = Drop("growItem", rig.player);
		GameObject speed = Drop("speedItem", rig.player);
		// Both drops are taken within two frames. Grow sets the player's y scale to 2 and the
		// camera size to 10, and speed sets moveSpeed to 0.3. After 150 frames these return to 1,
		// 9 and 0.15.
		Host.Frame(2);
		ContainerMove move = rig.player.GetComponent<ContainerMove>();
		Assert.True(grow == null && speed == null);
		Assert.True(move.sizeChange);
		Assert.Equal(2, rig.player.transform.localScale.y);
		Assert.Equal(10, rig.camera.GetComponent<Camera>().orthographicSize);
		Assert.Equal(.3f, move.moveSpeed, 3);
		Host.Frame(150);
		Assert.False(move.sizeChange);
		Assert.Equal(1, rig.player.transform.localScale.y);
		Assert.Equal(9, rig.camera.GetComponent<Camera>().orthographicSize);
		Assert.Equal(.15f, move.moveSpeed, 3);
	}

	[Fact]
	public void Gravity_item_makes_enemy_bodies_float_then_fall_again() {
		Build(6);
		GameObject zombie = Scenes.Named("Zombie_upright");
		Drop("gravityItem", rig.player);
		Host.Frame(2);
		// Every Rigidbody2D under the zombie must have gravity scale 0, and 150 frames later be
		// back at 1.
		Assert.All(zombie.GetComponentsInChildren<Rigidbody2D>(), b => Assert.Equal(0, b.gravityScale));
		Host.Frame(150);
		Assert.All(zombie.GetComponentsInChildren<Rigidbody2D>(), b => Assert.Equal(1, b.gravityScale));
	}

	[Fact]
	public void Disco_item_plays_disco_with_lights_until_two_floors_on() {
		Play.Fresh();
		Host.Build(() => {
			rig = Scenes.Core(0);
			// Triggers at 3 and 5 give the two floors. After 20 frames of running right the disco
			// music still plays, and by 40 frames the normal bgm and disco camera are back.
			Scenes.LevelTrigger(3, Scenes.GroundY);
			Scenes.LevelTrigger(5, Scenes.GroundY);
		});
		Host.Frame();
		Drop("discoItem", rig.player);
		Host.Frame();
		AudioSource music = rig.bgm.GetComponent<AudioSource>();
		Assert.Equal("bgm_disco", music.clip.name);
		Assert.True(rig.bgm.GetComponent<backgroundMusic_script>().discoCam.activeSelf);
		Assert.All(Scenes.Named("discoLights").GetComponent<discoScript>().lights, l => Assert.Equal(1, l.GetComponent<SpriteRenderer>().color.a));
		Host.HoldKey("right", true);
		Host.Frame(20);
		Assert.Equal("bgm_disco", music.clip.name);
		Host.Frame(20);
		Assert.Equal("bgm", music.clip.name);
		Assert.False(rig.bgm.GetComponent<backgroundMusic_script>().discoCam.activeSelf);
	}

	[Fact]
	public void Crate_item_drops_crates_ahead_and_a_falling_crate_kills_a_zombie() {
		// The zombie at 10.4 must be killed by a crate, with all three crates landing past x 7
		// within 60 frames.
		Build(10.4f);
		Drop("crateItem", rig.player);
		Host.Frame(60);
		GameObject[] crates = GameObject.FindGameObjectsWithTag("Obstacle");
		Assert.Equal(3, crates.Length);
		Assert.All(crates, c => Assert.True(c.transform.position.x > 7));
		Assert.True(Scenes.Named("Zombie_upright").GetComponent<zombie_KG_upright>().dead);
	}

	[Fact]
	public void Freeze_item_stops_the_zombies_walking() {
		Build(8);
		GameObject zombie = Scenes.Named("Zombie_upright");
		Host.Frame(5);
		Drop("freezeItem", rig.player);
		Host.Frame();
		// The x is read one frame after the freeze drop, and the zombie must not move at all in
		// the next ten.
		float x = zombie.transform.position.x;
		Host.Frame(10);
		Assert.True(zombie.GetComponent<zombie_KG_upright>().frozen);
		Assert.Equal(x, zombie.transform.position.x);
	}

	[Fact]
	public void Spring_item_launches_the_player() {
		Build();
		Drop("springItem", rig.player);
		Host.Frame(10);
		// Ten frames after the drop the player must be more than 5 units above the ground.
		Assert.True(rig.player.transform.position.y > Scenes.GroundY + 5);
	}

	[Fact]
	public void A_zombie_touching_a_drop_takes_it() {
		Build(6);
		GameObject zombie = Scenes.Named("Zombie_upright");
		// The drop is put on the zombie instead of the player. The zombie takes it, shows a boost
		// shoe and walks at 0.15.
		GameObject speed = Drop("speedItem", zombie);
		Host.Frame(2);
		Assert.True(speed == null);
		Assert.True(zombie.GetComponent<zombie_KG_upright>().boostShoeL.activeSelf);
		Assert.Equal(.15f, zombie.GetComponent<zombie_KG_upright>().walkingSpeed, 3);
	}
}
