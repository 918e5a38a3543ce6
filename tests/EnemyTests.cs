/*
 * Checks the book, its paper ball and the silver fish. Each enemy is placed at an x inside the
 * Play.Core callback, with 6 passed as the second argument, and is then driven by whole frames.
 */
using UnityEngine;
using Xunit;

public class EnemyTests {
	[Fact]
	public void Books_face_the_player_lose_health_to_the_projectile_and_the_pencil_and_go_when_dead() {
		Play.Fresh();
		GameObject book = null, behind = null;
		Rig rig = Play.Core(() => {
			book = Scenes.Book(12);
			behind = Scenes.Book(-12);
		}, 6);
		Enemy_Health_Hit health = book.GetComponent<Enemy_Health_Hit>();
		Host.PressKey("v");
		Host.Frame(25);
		// After one throw, the book at 12 is expected at 90 health and the projectile is back. The
		// book at -12 faces the other way, shown by the sign of localScale.x.
		Assert.Equal(90, health.health);
		Assert.False(rig.projectile.GetComponent<ProjectileScript>().thrown);
		Assert.True(book.transform.localScale.x > 0);
		Assert.True(behind.transform.localScale.x < 0);
		// Health 30, with the player 1.6 units short of the book, lets the pencil finish the book
		// within 3 frames. After 31 more frames the book is destroyed, which Unity's == null check
		// detects.
		health.health = 30;
		rig.player.transform.position = new Vector3(book.transform.position.x - 1.6f, Scenes.GroundY, 0);
		Host.Frame(3);
		Assert.Equal(0, health.health);
		Assert.True(health.dead);
		Host.Frame(31);
		Assert.True(book == null);
	}

	[Fact]
	public void Paper_ball_is_thrown_at_a_near_player_and_kills_it() {
		Play.Fresh();
		Rig rig = Play.Core(() => Scenes.Book(9), 6);
		paperBall ball = Scenes.Named("paperBall").GetComponent<paperBall>();
		Host.Frame(70);
		Assert.True(ball.particleSys.activeSelf);
		Assert.True(rig.player.GetComponent<playerHealth>().dead);
	}

	[Fact]
	public void Silver_fish_runs_at_a_near_player_dies_on_the_pencil_and_goes() {
		Play.Fresh();
		GameObject near = null, far = null;
		Play.Core(() => {
			near = Scenes.SilverFish(5);
			far = Scenes.SilverFish(12);
		}, 6);
		Host.Frame(10);
		Assert.True(near.transform.position.x < 4.5f);
		// The far fish stays at 12, compared to 3 decimals, so only a fish near the player runs at
		// it.
		Assert.Equal(12, far.transform.position.x, 3);
		Host.Frame(40);
		Assert.True(near.GetComponent<silverFish>().dead);
		Assert.True(near.GetComponent<silverFish>().explodeParticleSys.activeSelf);
		Host.Frame(62);
		Assert.True(near == null);
	}
}
