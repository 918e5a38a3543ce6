/*
 * Sets a coin balance, and optionally one unlocked character, in PlayerPrefs. It then builds the
 * core rig with the store tied to its powerup button and clicks store buttons by name. The tests
 * cover the 5000-coin character price, selecting an already unlocked character and booster
 * purchases. They also cover the weaponry canvas with its score-priced weapon and the back button
 * that reloads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests {
	Rig rig;

	void Build(int coins, string unlocked = null) {
		Play.Fresh();
		PlayerPrefs.SetInt("coins", coins);
		// The unlock key is the character name followed by "unlocked", for example sportsunlocked.
		if (unlocked != null)
			PlayerPrefs.SetInt(unlocked + "unlocked", 1);
		Host.Build(() => {
			rig = Scenes.Core(0);
			Scenes.Store(rig.powerup);
		});
		Host.Frame();
	}

	static void Click(string name) {
		Scenes.Named(name).GetComponent<Button>().onClick.Invoke();
	}

	/// <summary>
	/// The first body part's sprite name shows which character is worn: music_0 at the start and
	/// business_0 after the purchase.
	/// </summary>
	Sprite Head() {
		return rig.player.GetComponent<characterSelector>().charBodyParts[0].GetComponent<SpriteRenderer>().sprite;
	}

	[Fact]
	public void A_character_costs_5000_coins_refused_with_fewer_and_bought_with_enough() {
		Build(4999);
		Click("business");
		Text price = Scenes.Named("business").GetComponentInChildren<Text>();
		// With 4999 coins the price text turns red and no coins are spent.
		Assert.Equal(new Color(1, 0, 0, 1), price.color);
		Assert.Equal(4999, PlayerPrefs.GetInt("coins"));
		Assert.Equal("music_0", Head().name);
		PlayerPrefs.SetInt("coins", 5200);
		Click("business");
		// 5200 minus the 5000 price leaves 200.
		Assert.Equal(200, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("businessunlocked"));
		Assert.Equal("business", PlayerPrefs.GetString("char"));
		Assert.Equal("business_0", Head().name);
		Assert.False(price.gameObject.activeSelf);
	}

	[Fact]
	public void An_unlocked_character_is_just_selected() {
		Build(0, "sports");
		// For an unlocked character the button's first child is already hidden, and selecting it
		// spends nothing.
		Assert.False(Scenes.Named("sports").transform.GetChild(0).gameObject.activeSelf);
		Click("sports");
		Assert.Equal("sports", PlayerPrefs.GetString("char"));
		Assert.Equal("sports_0", Head().name);
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void Boosters_are_bought_only_with_enough_coins() {
		Build(2500);
		CharacterMove attack = rig.anim.GetComponent<CharacterMove>();
		Click("TripleAttack");
		Assert.False(attack.attackBoost);
		Assert.Equal("Insufficient Coins!", Scenes.Named("TripleAttack").GetComponent<booster_script>().checkmarkText.GetComponent<Text>().text);
		// At 2500 coins the triple attack is refused, but the double shield costs 2000, leaving
		// 500 and raising the powerup's coin count to 6. Later, 3000 coins buy the triple attack
		// and leave 0.
		Click("DoubleShield");
		Assert.Equal(6, rig.powerup.GetComponent<powerupButton>().coinCount);
		Assert.Equal(1, PlayerPrefs.GetInt("coinShieldPurchased"));
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		PlayerPrefs.SetInt("coins", 3000);
		Click("TripleAttack");
		Assert.True(attack.attackBoost);
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void The_weaponry_canvas_toggles_and_the_barbed_weapon_needs_enough_score() {
		Build(0);
		GameObject weaponry = Scenes.Named("weaponryCanvas");
		Assert.False(weaponry.activeSelf);
		Click("weaponryButton");
		Host.Frame();
		Assert.True(weaponry.activeSelf);
		scoreInfoText hud = rig.hud.GetComponent<scoreInfoText>();
		// A score of 999 is too little for barbed_proto. At 1500 the weapon is equipped and 1000
		// is taken, leaving 500.
		hud.score = 999;
		Click("barbed_proto");
		Assert.Equal("pencil", rig.pencil.GetComponent<SpriteRenderer>().sprite.name);
		hud.score = 1500;
		Click("barbed_proto");
		Assert.Equal("barbed_proto", rig.pencil.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(500, hud.score);
		Click("weaponryButton");
		Assert.False(weaponry.activeSelf);
	}

	[Fact]
	public void The_back_button_reloads_the_level_skipping_the_splash_and_saves_the_music_position() {
		Play.Fresh();
		// Loads the game scene by index and lets 30 frames pass so the music has a position to
		// save.
		Play.Load(1, 30);
		GameObject oldPlayer = Play.Tagged("Player");
		float music = Play.Tagged("BGM").GetComponent<AudioSource>().time;
		Click("backButton");
		Host.Frame();
		// The saved bgmPos must match the music time read just before the click, to 2 decimals.
		Assert.Equal(music, PlayerPrefs.GetFloat("bgmPos"), 2);
		Assert.Equal(1, Application.loadedLevel);
		// The old player compares null and a new one exists, which shows the scene really
		// reloaded.
		Assert.True(oldPlayer == null && Play.Tagged("Player") != null);
		Assert.False(Scenes.Named("splash").activeSelf);
	}
}
