/*
 * Builds the splash under fresh records with standard output captured, and checks that no casting
 * error is printed. The image must change between frames and the splash must hide within about 45
 * frames. A second build then starts hidden.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests {
	[Fact]
	public void Splash_shows_its_frames_on_the_first_load_then_hides_and_not_on_the_next() {
		Play.Fresh();
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		GameObject splash = null;
		try {
			Host.Build(() => splash = Scenes.Splash());
			Host.Frame();
		} finally {
			Console.SetOut(stdout);
		}
		Assert.DoesNotContain("casting error", log.ToString());
		Assert.True(splash.activeSelf);
		Image image = Scenes.Named("splashImage").GetComponent<Image>();
		Sprite first = image.sprite;
		Host.Frame();
		Assert.NotNull(first);
		Assert.NotSame(first, image.sprite);
		Host.Frame(45);
		Assert.False(splash.activeSelf);

		Host.Build(() => splash = Scenes.Splash());
		Host.Frame();
		// Play.Fresh isn't called again, so records left by the first run stay in place for the
		// second build.
		Assert.False(splash.activeSelf);
	}
}
