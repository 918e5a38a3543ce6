/*
 * Checks running, jumping and touch control of the player. Each test builds the core rig with
 * Play.Core(null, 10) and steps frames, and X reads an object's world x.
 */
using UnityEngine;
using Xunit;

public class MovingTests {
	static float X(GameObject go) {
		return go.transform.position.x;
	}

	[Fact]
	public void Arrow_keys_run_and_face_the_player_and_the_camera_follows() {
		Play.Fresh();
		Rig rig = Play.Core(null, 10);
		Host.HoldKey("right", true);
		Host.Frame(10);
		Host.HoldKey("right", false);
		// Ten frames of right give x 1.5, so 0.15 a frame, with localScale.x positive. The camera,
		// the audio listener and the shadow must share that x. Four frames of left then give 0.9,
		// which is 1.5 minus 4 times 0.15, facing left.
		Assert.Equal(1.5f, X(rig.player), 2);
		Assert.True(rig.player.transform.localScale.x > 0);
		Assert.Equal(X(rig.player), X(rig.camera), 3);
		Assert.Equal(X(rig.player), X(Play.Tagged("AudioListener")), 3);
		Assert.Equal(X(rig.player), X(Scenes.Named("playerShadow")), 3);
		Host.HoldKey("left", true);
		Host.Frame(4);
		Assert.Equal(.9f, X(rig.player), 2);
		Assert.True(rig.player.transform.localScale.x < 0);
	}

	[Fact]
	public void Space_jumps_once_more_in_the_air_and_again_only_after_landing_with_dust() {
		Play.Fresh();
		Rig rig = Play.Core(null, 10);
		Rigidbody2D body = rig.player.GetComponent<Rigidbody2D>();
		AudioSource voice = Play.Tagged("PlayerMouth_Audio").GetComponent<AudioSource>();
		Host.PressKey("space");
		Host.Frame(6);
		Assert.True(voice.isPlaying);
		Assert.StartsWith("voice_jump", voice.clip.name);
		// The second press, in the air, must give an upward speed above 13. The third press, five
		// frames later, stays under 10, so only one extra jump is allowed.
		Host.PressKey("space");
		Host.Frame(2);
		float second = body.velocity.y;
		Host.Frame(5);
		Host.PressKey("space");
		Host.Frame(2);
		Assert.True(second > 13);
		Assert.True(body.velocity.y < 10);
		// Waits up to 90 frames for the player to come within 0.1 of the ground. The dust
		// animator's landed flag must then be set, and a jump works again.
		for (int i = 0; i < 90 && rig.player.transform.position.y > Scenes.GroundY + .1f; i++)
			Host.Frame();
		Assert.True(rig.player.GetComponent<playerDustScript>().anim.GetBool("landed"));
		Host.PressKey("space");
		Host.Frame(2);
		Assert.True(body.velocity.y > 13);
	}

	[Fact]
	public void Touch_buttons_run_and_jump_and_the_touch_mark_shows_while_held() {
		Play.Fresh();
		Rig rig = Play.Core(null, 10);
		TouchScript touch = rig.touch.GetComponent<TouchScript>();
		Camera cam = rig.camera.GetComponent<Camera>();
		// Ten frames holding the right button's screen point, followed by a touch on the two
		// button, must move the player past 1.2 and give a jump above speed 10.
		for (int i = 0; i < 10; i++) {
			Host.Touch(cam.WorldToScreenPoint(touch.right.transform.position), TouchPhase.Stationary);
			Host.Frame();
		}
		Host.Touch(cam.WorldToScreenPoint(touch.two.transform.position), TouchPhase.Began);
		Host.Frame(3);
		Assert.True(X(rig.player) > 1.2f);
		Assert.True(rig.player.GetComponent<Rigidbody2D>().velocity.y > 10);
		GameObject mark = Scenes.Named("touchMark");
		Vector2 at = new Vector2(80, 60); // where the test button stands on screen, in pixels
		Host.Touch(at, TouchPhase.Stationary);
		Host.Frame();
		// The touch mark shows while a touch is held and is hidden one frame after it ends.
		Assert.True(mark.activeSelf);
		Host.Touch(at, TouchPhase.Ended);
		Host.Frame();
		Assert.False(mark.activeSelf);
	}
}
