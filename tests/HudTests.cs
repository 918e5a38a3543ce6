/*
 * Checks the score display: the kill count and the double-kill popup, the records saved in
 * PlayerPrefs when the player dies, the c key reset, and the legacy GUIText console. Text reads
 * the string of a UI Text on a game object. Tests that check records write the "version" key to
 * PlayerPrefs before building the scene, then compare the saved ints afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests {
	static string Text(GameObject go) {
		return go.GetComponent<Text>().text;
	}

	/// <summary>
	/// The zombie at 5 dies to the first throw. A second zombie at -5 is killed after the left turn
	/// and the second throw, which gives "2 kills", the popup above alpha 0.5 and exactly one
	/// itemDrop. With one zombie the last line reads "1 kill".
	/// </summary>
	[Theory]
	[InlineData(1, "0\n0 m\n1 kill", false)]
	[InlineData(2, "0\n0 m\n2 kills", true)]
	public void Hud_counts_kills_and_two_quick_kills_show_double_kill_and_drop_an_item(int zombies, string text, bool popup) {
		Play.Fresh();
		Rig rig = Play.Core(() => {
			Scenes.ZombieUpright(5);
			if (zombies == 2)
				Scenes.ZombieUpright(-5);
		});
		scoreInfoText hud = rig.hud.GetComponent<scoreInfoText>();
		Host.PressKey("z");
		Host.Frame(3);
		Host.PressKey("left");
		Host.Frame();
		Host.PressKey("z");
		Host.Frame(12);
		Assert.Equal(text, Text(rig.hud));
		Assert.Equal(popup, hud.doubleKill.GetComponent<Text>().color.a > .5f);
		Assert.Equal(popup, GameObject.FindGameObjectsWithTag("itemDrop").Length == 1);
	}

	/// <summary>
	/// With a saved 0, one kill says "New High Score!" and saves 1. With a saved 5, the text says
	/// "player's score" and 5 is kept. With a saved 1 that is only matched, moving the player 2
	/// units right still gives "New High Score!".
	/// </summary>
	[Theory]
	[InlineData(0, 0, "New High Score!", 1)]
	[InlineData(5, 0, "player's score", 5)]
	[InlineData(1, 2, "New High Score!", 1)]
	public void Death_saves_the_records_and_says_whether_they_were_beaten(int savedKills, float run, string says, int kills) {
		Play.Fresh();
		PlayerPrefs.SetString("version", "0.7.3");
		PlayerPrefs.SetInt("killScore", savedKills);
		Rig rig = Play.Core(() => {
			Scenes.ZombieUpright(5);
			Scenes.ZombieUpright(-3);
		});
		scoreInfoText hud = rig.hud.GetComponent<scoreInfoText>();
		rig.player.transform.position += new Vector3(run, 0, 0);
		Host.PressKey("z");
		// The player must be dead within ninety frames. Each row then ends with exactly one kill
		// and one completed game in the totals.
		Host.Frame(90);
		Assert.True(rig.player.GetComponent<playerHealth>().dead);
		Assert.Equal(says, Text(hud.recordText2));
		Assert.Equal(kills, PlayerPrefs.GetInt("killScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("zombiesKilledTotal"));
		Assert.Equal(1, PlayerPrefs.GetInt("gamesCompletedTotal"));
		Assert.True(hud.highScore2.activeSelf);
	}

	[Fact]
	public void C_resets_the_records() {
		Play.Fresh();
		PlayerPrefs.SetString("version", "0.7.3");
		PlayerPrefs.SetInt("killScore", 7);
		PlayerPrefs.SetInt("gamesCompletedTotal", 3);
		Rig rig = Play.Core();
		Host.PressKey("c");
		Host.Frame();
		Assert.Equal("user data reset", Text(rig.hud));
		Assert.Equal(0, PlayerPrefs.GetInt("killScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("gamesCompletedTotal"));
		// After c the saved records read 0, while coins is expected at 5001.
		Assert.Equal(5001, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void Legacy_console_counts_kills_and_pops_up_a_multi_kill_only() {
		Play.Fresh();
		GameObject legacy = null;
		Host.Build(() => {
			legacy = Scenes.LegacyConsole(null);
			legacy.tag = "Console";
		});
		console text = legacy.GetComponent<console>();
		Host.Frame();
		// The popup is the single Console-tagged GUIText whose text is "Double Kill". Single fails
		// if none or several match.
		GUIText popup = GameObject.FindGameObjectsWithTag("Console").Select(g => g.GetComponent<GUIText>()).Single(t => t.text == "Double Kill");
		// Setting killScore straight to 1 shows "1 kill" without raising the popup. After 30
		// frames, a jump to 3 shows "3 kills" with the popup near full alpha.
		text.killScore = 1;
		Host.Frame();
		Assert.Equal("1 kill\n0", legacy.GetComponent<GUIText>().text);
		Assert.True(popup.color.a <= 0);
		Host.Frame(30);
		text.killScore = 3;
		Host.Frame();
		Assert.Equal("3 kills\n0", legacy.GetComponent<GUIText>().text);
		Assert.True(popup.color.a > .9f);
	}
}
