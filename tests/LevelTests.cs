/*
 * Checks how levels are built and the scenery that moves: triggers and the section each one
 * spawns, elevators between floors, the transport to the boss level, and the platform, stairs and
 * lamp. Tests keep the rig in a field and build with Host.Build. They steer by holding keys or by
 * sending touches in screen pixels, which the camera's WorldToScreenPoint gives for world objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests {
	Rig rig;

	[Fact]
	public void Running_into_a_level_trigger_builds_the_next_section_there_and_the_floor_follows() {
		Play.Fresh();
		GameObject trigger = null;
		Host.Build(() => {
			rig = Scenes.Core(0);
			trigger = Scenes.LevelTrigger(3, Scenes.GroundY);
		});
		// Twenty frames of holding right take the player from 0 into the trigger at 3. The first
		// child of levels is then a clone at the trigger's x, both floor counters read 1, and the
		// trigger's collider is disabled.
		Host.HoldKey("right", true);
		Host.Frame(20);
		Transform section = rig.levels.transform.GetChild(0);
		Assert.EndsWith("(Clone)", section.name);
		Assert.Equal(3, section.position.x);
		Assert.Equal(1, rig.levels.GetComponent<HorizontalLevelGenerator>().currentFloor);
		Assert.Equal(1, rig.player.GetComponent<playerHealth>().currentFloor);
		Assert.False(trigger.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void A_drop_made_just_before_a_sections_trigger_lands_on_ground() {
		Play.Fresh();
		rig = Play.Core(() => Scenes.LevelTrigger(130, Scenes.GroundY));
		// The player is first put on the trigger at 130 and then moved to 168 before the drop is
		// made. After 150 frames the drop must sit near x 188, 0.5 above ground level, so it found
		// ground to land on.
		rig.player.transform.position = new Vector3(130, Scenes.GroundY + .5f, 0);
		Host.Frame(5);
		rig.player.transform.position = new Vector3(168, Scenes.GroundY + .5f, 0);
		GameObject drop = (GameObject)Object.Instantiate(rig.itemDrop);
		Host.Frame(150);
		Assert.Equal(188, drop.transform.position.x, 0);
		Assert.Equal(Scenes.GroundY + .5f, drop.transform.position.y, 1);
	}

	[Fact]
	public void Elevators_take_the_player_up_a_floor_and_build_more_floors_on_even_ones() {
		Play.Fresh();
		GameObject floors = null;
		Host.Build(() => {
			rig = Scenes.Core(0);
			floors = Scenes.Floors(-15);
		});
		// The floors start at x -15. After 60 frames of running right the player is one floor up
		// at ground +15, on floor 1, with four children under floors. After 140 more frames the
		// player is at +30 on floor 2, where children 4 and 5 stand at +30 and +45.
		ProceduralLevelGenerator generator = floors.GetComponent<ProceduralLevelGenerator>();
		Host.HoldKey("right", true);
		Host.Frame(60);
		Assert.Equal(Scenes.GroundY + 15, rig.player.transform.position.y, 1);
		Assert.Equal(1, generator.currentFloor);
		Assert.Equal(1, rig.player.GetComponent<playerHealth>().currentFloor);
		Assert.Equal(4, floors.transform.childCount);
		Host.Frame(140);
		Assert.Equal(Scenes.GroundY + 30, rig.player.transform.position.y, 1);
		Assert.Equal(2, rig.player.GetComponent<playerHealth>().currentFloor);
		Assert.Equal(Scenes.GroundY + 30, floors.transform.GetChild(4).position.y);
		Assert.Equal(Scenes.GroundY + 45, floors.transform.GetChild(5).position.y);
		Transform numbers = Scenes.Named("elevatorText").transform;
		Assert.Equal("2", numbers.GetChild(1).GetComponent<Text>().text);
		// The elevator numbers are expected 16.7 apart in y, not the 15 between floors.
		Assert.Equal(16.7f, numbers.GetChild(1).position.y - numbers.GetChild(0).position.y, 3);
	}

	[Fact]
	public void A_touched_platform_floats_to_the_finger_and_stays_up_when_let_go() {
		Play.Fresh();
		Host.Build(() => {
			rig = Scenes.Core(0);
			Scenes.Scenery(0);
		});
		Host.Frame();
		GameObject platform = Scenes.Named("movingPlatform");
		// The touch starts on the platform's screen point. Moving it 120 pixels up makes the
		// platform float with its collider off, near 3.25 above ground. After release and 30
		// frames the collider is back and the platform stays above ground +2.5.
		Vector2 screen = rig.camera.GetComponent<Camera>().WorldToScreenPoint(platform.transform.position);
		Host.Touch(screen, TouchPhase.Began);
		Host.Frame();
		Host.Touch(screen + new Vector2(0, 120), TouchPhase.Moved);
		Host.Frame();
		Assert.True(platform.GetComponent<movingPlatform>().floating);
		Assert.False(platform.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(Scenes.GroundY + 3.25f, platform.transform.position.y, 0);
		Host.Touch(screen + new Vector2(0, 120), TouchPhase.Ended);
		Host.Frame(30);
		Assert.True(platform.GetComponent<BoxCollider2D>().enabled);
		Assert.True(platform.transform.position.y > Scenes.GroundY + 2.5f);
	}

	[Fact]
	public void Stairs_float_the_lamp_swings_and_an_obstacle_group_spreads_out() {
		Play.Fresh();
		Host.Build(() => {
			Scenes.Core(0);
			Scenes.Scenery(0);
		});
		Host.Frame();
		Transform stairs = Scenes.Named("floatingStairs").transform, lamp = Scenes.Named("lamp").transform;
		// Both values are read after one frame and must change within ten. The stairs stay between
		// ground +5.5 and +6.5, the lamp's angle moves, the obstacle group loses all its children
		// and the box ends with no parent.
		float y = stairs.position.y, angle = lamp.eulerAngles.z;
		Host.Frame(10);
		Assert.NotEqual(y, stairs.position.y);
		Assert.InRange(stairs.position.y, Scenes.GroundY + 5.5f, Scenes.GroundY + 6.5f);
		Assert.NotEqual(angle, lamp.eulerAngles.z);
		Assert.Equal(0, Scenes.Named("obstacles").transform.childCount);
		Assert.Null(Scenes.Named("box").transform.parent);
	}

	[Fact]
	public void Running_into_the_transport_box_loads_the_boss_level() {
		Play.Fresh();
		Host.Build(() => {
			Scenes.Core(0);
			Scenes.LevelTransport(3);
		});
		Host.HoldKey("right", true);
		Host.Frame(15);
		// After 15 frames of running into the box at 3, the loaded level must be firstBoss and a
		// bossZombie must exist.
		Assert.Equal("firstBoss", Application.loadedLevelName);
		Assert.NotNull(Scenes.Named("bossZombie"));
	}
}
