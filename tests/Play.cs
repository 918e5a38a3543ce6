using UnityEngine;
using UnityEngine.SceneManagement;

// Starts each test from a clean engine, clean records and a fixed seed, with the example's scenes registered.
static class Play {
	/// <summary>
	/// The fixed seed makes random picks, such as tree layers and sprites, the same on every run.
	/// </summary>
	public static void Fresh(int seed = 1) {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		// Resets Unity's random generator.
		Random.InitState(seed);
		Scenes.Register();
	}

	public static void Load(int scene, int frames = 1) {
		SceneManager.LoadScene(scene);
		Host.Frame(frames);
	}

	// The player and what it leans on (Scenes.Core at x 0), with more objects built beside it, then some frames.
	public static Rig Core(System.Action more = null, int frames = 1) {
		Rig rig = null;
		Host.Build(() => {
			rig = Scenes.Core(0);
			if (more != null)
				more();
		});
		Host.Frame(frames);
		return rig;
	}

	public static GameObject Tagged(string tag) {
		return GameObject.FindGameObjectWithTag(tag);
	}
}
