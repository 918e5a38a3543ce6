using UnityEngine;
using UnityEngine.SceneManagement;

// Starts each test from a clean engine, clean records and a fixed seed, with the example's scenes registered.
static class Play {
	public static void Fresh(int seed = 1) {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Random.InitState(seed);
		Scenes.Register();
	}

	public static void Load(int scene, int frames = 1) {
		SceneManager.LoadScene(scene);
		Host.Frame(frames);
	}

	public static GameObject Tagged(string tag) {
		return GameObject.FindGameObjectWithTag(tag);
	}
}
