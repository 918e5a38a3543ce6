/*
 * Loads the title or game scene and clicks named buttons. It checks that the link button opens an
 * address and that Start loads the game scene with a player. It checks that the mode button sets
 * game mode 1 and pulls the smoke closer, and that reload rebuilds the title. Startup record
 * handling is tested too: a changed saved version resets kill records, and a failed bulletin fetch
 * leaves the fallback text or the saved text.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests {
	static void Click(string name) {
		Scenes.Named(name).GetComponent<Button>().onClick.Invoke();
	}

	[Fact]
	public void Title_buttons_open_the_link_and_start_the_game() {
		Play.Fresh();
		Play.Load(0);
		Click("weblink");
		Assert.Equal("https://example.com/zombie-runner", Application.lastOpenedURL);
		Click("Start");
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Play.Tagged("Player"));
	}

	[Fact]
	public void The_game_scene_mode_button_sets_ready_and_the_smoke_leaves_its_place_behind_the_camera() {
		Play.Fresh();
		Play.Load(1, 10);
		Transform camera = Play.Tagged("MainCamera").transform, smoke = Scenes.Named("smoke").transform;
		// Before the mode click the smoke stays 24 to 25 units behind the camera; 30 frames after
		// it the gap must be under 23.
		Assert.InRange(camera.position.x - smoke.position.x, 24, 25);
		Click("modeButton");
		Host.Frame(30);
		Assert.Equal(1, Play.Tagged("Application").GetComponent<applicationScript>().gameMode);
		Assert.True(camera.position.x - smoke.position.x < 23);
	}

	[Fact]
	public void Reload_button_builds_the_title_again() {
		Play.Fresh();
		Play.Load(0);
		GameObject app = Play.Tagged("Application");
		Click("reloadButton");
		Host.Frame();
		// The old Application object compares null after the reload, and a new one has been built.
		Assert.True(app == null);
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Play.Tagged("Application"));
	}

	[Theory]
	[InlineData("0.7.2", 0)]
	[InlineData("0.7.3", 7)]
	public void Records_are_reset_only_when_the_saved_version_is_not_the_current_one(string version, int kept) {
		Play.Fresh();
		PlayerPrefs.SetString("version", version);
		PlayerPrefs.SetInt("killScore", 7);
		PlayerPrefs.SetInt("zombiesKilledTotal", 7);
		Play.Load(0);
		Assert.Equal(kept, PlayerPrefs.GetInt("killScore"));
		Assert.Equal(kept, PlayerPrefs.GetInt("zombiesKilledTotal"));
		Assert.Equal("0.7.3", PlayerPrefs.GetString("version"));
	}

	/// <summary>
	/// An empty saved bulletin gives the built-in fallback line, while non-empty saved text is
	/// kept.
	/// </summary>
	[Theory]
	[InlineData("", "they're coming for you!")]
	[InlineData("closed for repairs", "closed for repairs")]
	public void Failed_bulletin_fetch_leaves_the_fallback_or_the_saved_text(string saved, string start) {
		Play.Fresh();
		PlayerPrefs.SetString("bulletinString", saved);
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			Play.Load(0);
			// the fetch has no network here: it ends with an error within the client's timeout
			for (int i = 0; i < 600 && !log.ToString().Contains(start); i++) {
				// Each pass advances one frame and sleeps 10 ms. The loop stops as soon as the
				// expected text is logged, or after 600 passes.
				Host.Frame();
				Thread.Sleep(10);
			}
		} finally {
			Console.SetOut(stdout);
		}
		Assert.Contains(start, log.ToString());
		// The saved bulletin must begin with that same text.
		Assert.StartsWith(start, PlayerPrefs.GetString("bulletinString"));
	}
}
