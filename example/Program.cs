/*
 * Drives the game from Main alone. It fixes the culture, the saved prefs and the random seed so
 * that runs repeat, loads scene 0 and presses Start, and steps the game with Host.Frame. Before
 * each step it picks key presses from NearestEnemyAhead and the player's state. After each step it
 * compares what it reads against the previous frame and logs only the changes. Sections and F are
 * helpers for counting level pieces and printing numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's run: the title, its Start button pressed, then the game scene played with scripted keys
// (run right, jump now and then, throw a coin when a zombie stands ahead, the shield once the kill
// combo is full) until the player dies or the frames run out. A line a second, then the records.
static class Program {
	const int Frames = 2400;

	static void Main() {
		// The game's own number formatting, not only F's, then reads the same on any machine, so
		// the output can be compared between runs.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Records start empty, so the values printed at the end come from this run alone.
		PlayerPrefs.DeleteAll();
		// A fixed seed makes random choices, such as which level section the generator builds, the
		// same on every run.
		UnityEngine.Random.InitState(1);
		Scenes.Register();
		SceneManager.LoadScene(0);
		Host.Frame(3);
		Console.WriteLine("== title: pressing Start");
		// The button's click handlers are invoked directly, with no pointer involved.
		Scenes.Named("Start").GetComponent<Button>().onClick.Invoke();
		Console.WriteLine("== scene " + Application.loadedLevel + " (" + Application.loadedLevelName + ")");
		// The lookups below need the game scene's tagged objects, which are read only after this
		// frame.
		Host.Frame();

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		playerHealth health = player.GetComponent<playerHealth>();
		scoreInfoText score = GameObject.FindGameObjectWithTag("Console").GetComponent<scoreInfoText>();
		Text hud = score.GetComponent<Text>();
		GameObject levels = GameObject.FindGameObjectWithTag("HorizontalLevelGenerator");
		Transform newest;
		// This count is the baseline that each later frame is compared against; the newest section
		// is not needed yet.
		int sections = Sections(levels, out newest);
		// Each drop's name is stored at first sight because the object is gone by the time its
		// pickup is logged.
		Dictionary<GameObject, string> drops = new Dictionary<GameObject, string>();
		Text[] popups = { score.doubleKill.GetComponent<Text>(), score.tripleKill.GetComponent<Text>(), score.quadKill.GetComponent<Text>() };
		// Holds last frame's alpha for each popup, so a popup is logged only as it rises past .9.
		// For example, alphas of .5 then 1 then 1 log once.
		float[] shown = new float[popups.Length];
		bool comboSeen = false;
		// While endFrame still equals Frames, no death has been handled. Death at frame 500 sets
		// it to 530, so the run goes on for 30 more frames.
		int endFrame = Frames;
		// Right stays held for the whole run and is released after the loop.
		Host.HoldKey("right", true);
		for (int frame = 1; frame <= endFrame; frame++) {
			// Measured before the step, so the presses are based on where things stood at the end
			// of the last frame.
			float ahead = NearestEnemyAhead(player.transform.position.x);
			// Throws on every 40th frame, but only when a live enemy is less than 12 units ahead.
			if (frame % 40 == 0 && ahead < 12)
				Host.PressKey("z");
			// Jumps on frames 45, 135, 225 and so on, but only when no enemy is within 9 units.
			if (frame % 90 == 45 && ahead > 9)
				Host.PressKey("space");
			// x is pressed on every frame while the combo stays full and the player lives;
			// comboSeen only keeps the log line to the first such frame.
			if (health.killComboReached && !health.dead) {
				if (!comboSeen)
					Console.WriteLine("== frame " + frame + ": kill combo full, pressing x for the shield");
				comboSeen = true;
				Host.PressKey("x");
			}
			Host.Frame();

			foreach (GameObject drop in GameObject.FindGameObjectsWithTag("itemDrop")) {
				if (!drops.ContainsKey(drop) && !drop.name.EndsWith("(Clone)")) {
					drops[drop] = drop.name;
					Console.WriteLine("== frame " + frame + ": a " + drop.name + " drops by parachute at x " + F(drop.transform.position.x));
				}
			}
			// Loops over a copy of the keys because removing entries while enumerating the
			// dictionary itself would throw.
			foreach (GameObject drop in new List<GameObject>(drops.Keys)) {
				// A drop that was taken is destroyed, and from then on it compares equal to null.
				if (drop == null) {
					Console.WriteLine("== frame " + frame + ": the " + drops[drop] + " was taken");
					drops.Remove(drop);
				}
			}
			for (int i = 0; i < popups.Length; i++) {
				if (popups[i].color.a > .9f && shown[i] <= .9f)
					Console.WriteLine("== frame " + frame + ": the HUD shows " + popups[i].text);
				shown[i] = popups[i].color.a;
			}
			Transform last;
			// A section count above last frame's means the trigger built one; last is then the
			// newest section.
			if (Sections(levels, out last) > sections)
				Console.WriteLine("== frame " + frame + ": the level trigger built " + last.name + " at x " + F(last.position.x) + ", floor " + health.currentFloor);
			// Counted again so the next frame compares against this frame's total.
			sections = Sections(levels, out last);
			// Prints a status line every 30 frames, plus one on the frame a death is first seen.
			if (frame % 30 == 0 || (health.dead && endFrame == Frames)) {
				Console.WriteLine("frame " + frame + "  x " + F(player.transform.position.x) + " y " + F(player.transform.position.y)
					+ "  hud [" + hud.text.Replace("\n", " | ") + "]  kills " + score.killScore + "  coins " + score.coins
					+ "  health " + F(health.health) + "  combo " + F(health.killCombo) + "  shield " + health.powerupCoinNum
					+ "  pencil " + GameObject.FindGameObjectWithTag("Melee").GetComponent<hit_effect>().pencilHealth
					+ "  floor " + health.currentFloor);
			}
			if (health.dead && endFrame == Frames) {
				Console.WriteLine("== frame " + frame + ": the player is dead");
				endFrame = frame + 30;
			}
		}
		Host.HoldKey("right", false);
		Console.WriteLine("== records: distance " + PlayerPrefs.GetInt("distance") + ", killScore " + PlayerPrefs.GetInt("killScore")
			+ ", coins " + PlayerPrefs.GetInt("coins") + ", distanceTravelledTotal " + PlayerPrefs.GetInt("distanceTravelledTotal")
			+ ", zombiesKilledTotal " + PlayerPrefs.GetInt("zombiesKilledTotal") + ", gamesCompletedTotal " + PlayerPrefs.GetInt("gamesCompletedTotal"));
	}

	// The sections the level generator holds (item drops also go under it), and the newest.
	static int Sections(GameObject levels, out Transform newest) {
		// Counts only children whose names start with "section". newest ends on the last such
		// child in child order; with none, it is null and the count is 0.
		int count = 0;
		newest = null;
		foreach (Transform child in levels.transform) {
			if (child.name.StartsWith("section")) {
				count++;
				newest = child;
			}
		}
		return count;
	}

	// How far ahead the nearest living enemy stands (a large number when none does).
	static float NearestEnemyAhead(float x) {
		// 1000 stands for "none", which is larger than both thresholds in Main (12 and 9).
		float nearest = 1000;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			float d = enemy.transform.position.x - x;
			// Counts only enemies strictly to the right that have an enabled Collider2D. With
			// enemies at +5, +3 and -2, the result is 3.
			if (d > 0 && d < nearest && enemy.GetComponent<Collider2D>() != null && enemy.GetComponent<Collider2D>().enabled)
				nearest = d;
		}
		return nearest;
	}

	/// <summary>
	/// One decimal, invariant culture: 3.14 gives "3.1".
	/// </summary>
	static string F(float value) {
		return value.ToString("0.0", CultureInfo.InvariantCulture);
	}
}
