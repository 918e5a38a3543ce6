/*
 * Loads each of three scenes by build index through Play.Load for 60 frames while standard error
 * is captured. The test then checks the loaded level name and that nothing was written to standard
 * error.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests {
	[Theory]
	[InlineData(0, "title")]
	[InlineData(1, "game")]
	[InlineData(2, "firstBoss")]
	public void Scene_loads_and_runs_sixty_frames_without_a_script_exception(int scene, string name) {
		Play.Fresh();
		TextWriter stderr = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		try {
			Play.Load(scene, 60);
		} finally {
			// Restored in finally so that a throwing load doesn't leave later tests writing into
			// this buffer.
			Console.SetError(stderr);
		}
		Assert.Equal(name, Application.loadedLevelName);
		Assert.Equal("", errors.ToString());
	}
}
