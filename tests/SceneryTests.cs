/*
 * Builds the core rig and the scenery at x 0, then holds right so the player and camera move. It
 * checks the sun-moon rotation and the sky colour, parallax layers that move by a fraction of the
 * camera's travel, and smoke held a fixed gap behind the camera. It also checks fog that drifts
 * left, trees placed on one of two layers, the tree row, the bulletin text and the particle
 * sorting layer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests {
	Rig rig;

	void Build() {
		Play.Fresh();
		Host.Build(() => {
			rig = Scenes.Core(0);
			Scenes.Scenery(0);
		});
		Host.Frame(2);
	}

	[Fact]
	public void The_sky_turns_the_sun_and_moon_and_its_colour() {
		Build();
		Color start = rig.camera.GetComponent<Camera>().backgroundColor;
		Host.HoldKey("right", true);
		Host.Frame(60);
		Transform sunMoon = Scenes.Named("sunMoon").transform;
		// After 60 frames the z rotation must lie between 12 and 60 degrees, and the sun-moon must
		// share the player's x.
		Assert.InRange(sunMoon.eulerAngles.z, 12, 60);
		Assert.Equal(rig.player.transform.position.x, sunMoon.position.x);
		Assert.True(rig.camera.GetComponent<Camera>().backgroundColor.r > start.r);
	}

	[Fact]
	public void Parallax_layers_and_smoke_follow_the_camera_and_fog_drifts() {
		Build();
		float camera = rig.camera.transform.position.x, hills = Scenes.Named("farHills").transform.position.x;
		float fog = Scenes.Named("fogMaker").transform.GetChild(0).position.x;
		Host.HoldKey("right", true);
		Host.Frame(30);
		float moved = rig.camera.transform.position.x - camera;
		Assert.True(moved > 3);
		// The far hills move by 0.8 of the camera's travel. For example, if the camera moves 4,
		// the hills shift 3.2 from their start, compared to 2 decimals.
		Assert.Equal(hills + .8f * moved, Scenes.Named("farHills").transform.position.x, 2);
		Assert.Equal(rig.camera.transform.position.x, Scenes.Named("skyBack").transform.position.x);
		// The smoke must stay between 24 and 25 units behind the camera.
		Assert.InRange(rig.camera.transform.position.x - Scenes.Named("smoke").transform.position.x, 24, 25);
		// The first fog child ends at a smaller x than it started, so it drifts left while the
		// camera moves right.
		Assert.True(Scenes.Named("fogMaker").transform.GetChild(0).position.x < fog);
	}

	[Fact]
	public void Every_tree_stands_on_layer_22_or_23_with_its_parallax_factor() {
		Play.Fresh();
		// Twenty trees under Play.Fresh's fixed seed must produce both sorting orders, -22 and
		// -23.
		List<GameObject> trees = new List<GameObject>();
		Host.Build(() => {
			Scenes.Core(0);
			for (int i = 0; i < 20; i++)
				trees.Add(new GameObject("tree", typeof(SpriteRenderer), typeof(parallexScript_test), typeof(tree_KG_script)));
		});
		Host.Frame();
		List<int> orders = trees.ConvertAll(tree => tree.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Contains(-22, orders);
		Assert.Contains(-23, orders);
		// Each tree's parallax factor follows its order: -22 gives .6 and -23 gives .605.
		foreach (GameObject tree in trees)
			Assert.Equal(tree.GetComponent<SpriteRenderer>().sortingOrder == -22 ? .6f : .605f, tree.GetComponent<parallexScript_test>().layerParallexFactor);
	}

	[Fact]
	public void Trees_fog_the_bulletin_board_and_particles_are_set_up() {
		Build();
		Transform row = Scenes.Named("treeRow").transform;
		Assert.Equal(8, row.childCount);
		// Children are spaced 12 apart, so the eighth one (index 7) sits 84 to the right of the
		// row's position.
		Assert.Equal(row.position.x + 12 * 7, row.GetChild(7).position.x);
		Assert.Equal(new Color(.5f, .5f, .5f, 1), row.GetChild(7).GetComponent<SpriteRenderer>().color);
		GameObject tree = Scenes.Named("tree");
		Assert.Equal(-23, tree.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(.605f, tree.GetComponent<parallexScript_test>().layerParallexFactor);
		// The sprite name must be tree1, tree2, tree3 or tree4.
		Assert.Matches("^tree[1-4]$", tree.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(4, Scenes.Named("fogMaker").transform.childCount);
		// The shown bulletin must equal one of the newline-separated lines saved under
		// bulletinString.
		Assert.Contains(Scenes.Named("bulletinText").GetComponent<Text>().text, PlayerPrefs.GetString("bulletinString").Split('\n'));
		Assert.Equal("Particles", Scenes.Named("embers").GetComponent<Renderer>().sortingLayerName);
	}
}
