/*
 * Builds one item beside the player rig and runs the player into it by holding the right key, then
 * checks what the item does. A coin raises the HUD count and hides its sprite at once, and its
 * object is destroyed a few frames later. A pencil refill gives a worn pencil back its health,
 * sprite and collider. The coin sound script plays one of its clips when called directly.
 */
using UnityEngine;
using Xunit;

public class PickupTests {
	Rig rig;

	/// <summary>
	/// Play.Fresh resets the engine and the records first. Then a single Host.Build call makes the
	/// core rig at x 0 and the named item at (x, y). The rig is kept in the field and the item is
	/// returned.
	/// </summary>
	GameObject Build(string kind, float x, float y) {
		GameObject item = null;
		Play.Fresh();
		Host.Build(() => {
			rig = Scenes.Core(0);
			item = Scenes.Item(kind, x, y);
		});
		return item;
	}

	[Fact]
	public void Running_into_coins_adds_them_to_the_hud_and_each_goes_after_its_sound() {
		GameObject coin = Build("Coin", 2, Scenes.GroundY + 1);
		Host.HoldKey("right", true);
		Host.Frame(12);
		Assert.Equal(1, rig.hud.GetComponent<scoreInfoText>().coins);
		Assert.StartsWith("1\n", rig.hud.GetComponent<UnityEngine.UI.Text>().text);
		Assert.False(coin.GetComponent<SpriteRenderer>().enabled);
		// Unity's overloaded == treats a destroyed object as null. So the coin still exists after
		// 12 frames and is gone after 10 more.
		Assert.True(coin != null);
		Host.Frame(10);
		Assert.True(coin == null);
	}

	[Fact]
	public void A_pencil_refill_restores_a_worn_pencil() {
		Build("pencil", 2, Scenes.GroundY + 4);
		Host.Frame();
		// Health is set to zero only after the first frame, so the refill must be what brings it
		// back to 5.
		rig.pencil.GetComponent<hit_effect>().pencilHealth = 0;
		Host.HoldKey("right", true);
		Host.Frame(12);
		Assert.Equal(5, rig.pencil.GetComponent<hit_effect>().pencilHealth);
		Assert.Same(rig.pencil.GetComponent<hit_effect>().pencil, rig.pencil.GetComponent<SpriteRenderer>().sprite);
		Assert.True(rig.pencil.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void The_coin_sound_plays_one_of_its_clips() {
		// The coin is placed at x 20, well away from the player at x 0, and its sound is then
		// triggered by calling PlayerEatCoin directly.
		Build("Coin", 20, Scenes.GroundY + 1);
		Host.Frame();
		coin_audio_2_script sound = Scenes.Named("coinAudio").GetComponent<coin_audio_2_script>();
		sound.PlayerEatCoin();
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		Assert.StartsWith("coin_p", sound.GetComponent<AudioSource>().clip.name);
	}
}
