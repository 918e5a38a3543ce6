/*
 * Builds the core rig and the pause menu, pauses with p, and clicks the sound button twice. The
 * global AudioListener volume must go to 0 and back to 1, and the icon sprite must swap between
 * music_off and music_on.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests {
	[Fact]
	public void The_sound_button_mutes_and_then_unmutes() {
		Play.Fresh();
		Host.Build(() => {
			Scenes.Core(0);
			Scenes.Pause();
		});
		Host.PressKey("p");
		Host.Frame(2);
		GameObject sound = Scenes.Named("soundButton");
		Image icon = Scenes.Named("soundIcon").GetComponent<Image>();
		sound.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("music_off", icon.sprite.name);
		sound.GetComponent<Button>().onClick.Invoke();
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("music_on", icon.sprite.name);
	}
}
