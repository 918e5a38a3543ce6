/*
 * Builds the scoreboard and can point its HSController at a different score-list URL. The tests
 * check that the saved tab reopens and that tab buttons switch and save the choice. They also
 * check the leaderboard, filled from the fetched list or replaced by an apology line when the
 * fetch fails. Last, they check the personal records text built from saved PlayerPrefs totals.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreboardTests {
	GameObject board;

	/// <summary>
	/// A null url keeps the HSController's own highscoreURL; any other value replaces it inside the
	/// same build.
	/// </summary>
	void Build(string url = null) {
		Host.Build(() => {
			board = Scenes.Scoreboard();
			if (url != null)
				board.GetComponentInChildren<HSController>().highscoreURL = url;
		});
		Host.Frame(2);
	}

	static string Text(string name) {
		return Scenes.Named(name).GetComponent<Text>().text;
	}

	[Fact]
	public void The_scoreboard_opens_the_saved_tab_and_a_tab_button_switches_and_saves() {
		Play.Fresh();
		PlayerPrefs.SetString("scoreboard_tab", "personal");
		Build();
		scoreBoard_canvas_script tabs = board.GetComponent<scoreBoard_canvas_script>();
		Assert.True(tabs.personalTab.activeSelf);
		Assert.False(tabs.globalTab.activeSelf);
		// The inactive tab's button is dimmed to alpha .5, and the active one returns to alpha 1
		// after the click.
		Assert.Equal(.5f, tabs.globalButton.GetComponent<Image>().color.a);
		tabs.globalButton.GetComponent<Button>().onClick.Invoke();
		Assert.Equal("global", PlayerPrefs.GetString("scoreboard_tab"));
		Assert.True(tabs.globalTab.activeSelf);
		Assert.Equal(1, tabs.globalButton.GetComponent<Image>().color.a);
		Assert.Equal(.5f, tabs.personalButton.GetComponent<Image>().color.a);
	}

	[Theory]
	[InlineData(false, "1. ana: ", "4810")]
	[InlineData(true, "Sorry! Couldn't connect to our servers", "---")]
	public void The_leaderboard_fills_from_the_server_or_says_sorry(bool missing, string name, string score) {
		Play.Fresh();
		// A file URL to a path that doesn't exist makes the fetch fail. The first line then holds
		// the apology with --- as its score; otherwise the default list must start with the 4810
		// entry.
		Build(missing ? "file:///no/such/highscores.txt" : null);
		Assert.Equal(name, Text("leaderboardNames").Split('\n')[0]);
		Assert.Equal(score, Text("leaderboardScores").Split('\n')[0]);
		// In both cases the names text splits into 31 lines.
		Assert.Equal(31, Text("leaderboardNames").Split('\n').Length);
	}

	[Theory]
	[InlineData("ana 4810 d1\nbo 4713 d2\n", "1. ana: \n2. bo: \n", "4810\n4713\n")]
	[InlineData("", "", "")]
	public void A_short_or_empty_score_list_shows_what_it_holds(string list, string names, string scores) {
		Play.Fresh();
		// The score list is served from a temp file by file URL and deleted after the two build
		// frames. Each line becomes "N. name: " plus its score, and an empty file leaves both
		// texts empty.
		string path = System.IO.Path.GetTempFileName();
		System.IO.File.WriteAllText(path, list);
		Build("file://" + path);
		System.IO.File.Delete(path);
		Assert.Equal(names, Text("leaderboardNames"));
		Assert.Equal(scores, Text("leaderboardScores"));
	}

	[Theory]
	[InlineData(4, "301m\n150m\n75m\n12\n7\n220\n4")]
	[InlineData(0, "301m\n150m\n0m\n12\n7\n220\n0")]
	public void Personal_records_show_the_totals_and_the_average(int games, string text) {
		Play.Fresh();
		PlayerPrefs.SetInt("distanceTravelledTotal", 301);
		PlayerPrefs.SetInt("distance", 150);
		PlayerPrefs.SetInt("zombiesKilledTotal", 12);
		PlayerPrefs.SetInt("killScore", 7);
		PlayerPrefs.SetInt("gamesCompletedTotal", games);
		Build();
		Assert.Equal(text, Text("personalRecords"));
	}
}
