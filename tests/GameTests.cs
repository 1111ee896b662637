using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each job of the game, played through the scenes that the console host builds, with its commands.
public class GameTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so each one starts with empty prefs, timeScale 1
	/// and a fresh buffer that catches the can't tap and ad lines.
	/// </summary>
	public GameTests() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		System.Console.SetOut(output);
	}

	static void run(params string[] commands) { foreach (string c in commands) Game.Run(c); }
	/// <summary>
	/// Sets the static level number before building the game scene directly, skipping the menu; 0.1
	/// s is 6 frames, enough for the scripts' Start to run.
	/// </summary>
	static void level(int n) { mainpanelscritp.levelnum = n; Game.Start(2); run("wait 0.1"); }
	static bool shows(string button) => Game.Screen().Split('\n')[1].Split(' ').Contains(button);
	static T find<T>() => Object.FindObjectOfType<T>();

	[Fact]
	public void splash_loads_the_menu_after_three_seconds() {
		Game.Start(0);
		// 2.9 s is 174 frames, still on the splash; 0.1 more makes 180, and the pending load
		// happens at the end of that Step.
		run("wait 2.9");
		Assert.StartsWith("scene: splash", Game.Screen());
		run("wait 0.1");
		Assert.StartsWith("scene: mainmenu", Game.Screen());
	}

	[Fact]
	public void menu_pages_move_with_next_and_back_and_stop_at_the_ends() {
		Game.Start(1);
		run("tap play");
		mainpanelscritp m = find<mainpanelscritp>();
		Assert.True(shows("level0") && shows("next") && !shows("back"));
		run("tap next");
		Assert.True(m.lvlpanelb.activeInHierarchy && shows("back") && shows("next"));
		run("tap next", "tap next");
		Assert.True(m.lvlpanelc.activeInHierarchy && shows("back") && !shows("next"));
		run("tap back", "tap back", "tap back");
		Assert.True(m.lvlpanela.activeInHierarchy && !shows("back"));
		// At each end the hidden next or back button cannot be clicked, and Run prints can't tap.
		Assert.Contains("can't tap next", output.ToString());
		Assert.Contains("can't tap back", output.ToString());
	}

	[Fact]
	public void a_locked_level_cannot_be_chosen_and_level0_starts_with_target_1() {
		Game.Start(1);
		// level1 is not interactable, so Click refuses it and no level loads.
		run("tap play", "tap level1");
		Assert.Contains("can't tap level1", output.ToString());
		Assert.DoesNotContain("interstitial", output.ToString());
		run("tap level0");
		Assert.StartsWith("scene: game", Game.Screen());
		Assert.Contains("target=1", Game.Screen());
		Assert.Contains("ad: interstitial shown", output.ToString());
	}

	[Fact]
	public void the_sound_button_mutes_and_unmutes_the_music() {
		Game.Start(1);
		mainpanelscritp m = find<mainpanelscritp>();
		AudioSource music = m.soundobj.GetComponent<AudioSource>();
		run("tap sound");
		Assert.Equal(0, music.volume);
		Assert.Same(m.soundoff, m.soundbtn.sprite);
		run("tap sound");
		Assert.Equal(1, music.volume);
		Assert.Same(m.soundon, m.soundbtn.sprite);
	}

	[Fact]
	public void escape_in_the_menu_asks_before_quitting() {
		Game.Start(1);
		run("esc");
		Assert.True(shows("yes") && !shows("play"));
		run("tap no");
		Assert.True(shows("play") && !shows("yes"));
		Assert.False(Application.quit);
		run("esc", "tap yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void rate_us_opens_the_store_page() {
		Game.Start(1);
		run("tap rate");
		Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
	}

	[Fact]
	public void crossing_walks_to_the_next_pillar_and_sets_up_the_one_after() {
		level(4);
		Gamemanager1 gm = find<Gamemanager1>();
		GameObject first = gm.previous, second = gm.nextcube;
		// 78 frames down, then 180 up, carry the hero onto pillar2 at 3.1.
		run("hold 1.3");
		Assert.Equal(3.1f, find<NEWPLAYER>().transform.position.x, 3);
		Assert.Contains("score=1", Game.Screen());
		Assert.InRange(gm.nextcube.transform.position.x - 3, 2, 4);
		Assert.Equal(5.3f, gm.cmmove.transform.position.x, 3);
		Assert.Equal(3.4f, gm.newstick.transform.position.x, 3);
		Assert.Equal(0, gm.newstick.transform.localScale.y);
		// Object's == treats a destroyed pillar as null, which Assert.Null would not, since the
		// reference itself is kept.
		Assert.True(first == null);
		Assert.Same(second, gm.previous);
	}

	[Fact]
	public void perfect_shows_only_for_a_tip_near_the_pillar_centre() {
		level(4);
		// 1.17 s is 70 frames against 78 for 1.3, which changes whether perfect shows.
		run("hold 1.17");
		Assert.Contains("score=1", Game.Screen());
		Assert.Contains("perfect=", Game.Screen());
		level(4);
		run("hold 1.3");
		Assert.Contains("score=1", Game.Screen());
		Assert.DoesNotContain("perfect=", Game.Screen());
	}

	[Fact]
	public void a_miss_drops_the_hero_shows_the_fail_panel_and_keeps_the_best_score() {
		level(4);
		run("hold 1.3", "hold 0.2");
		Assert.True(shows("restart"));
		Assert.Contains("highscore=Highscore:1", Game.Screen());
		Assert.Null(find<NEWPLAYER>());
		level(4);
		run("hold 0.5");
		Assert.Contains("highscore=Highscore:1", Game.Screen());
		level(4);
		run("hold 1.7");
		Assert.True(shows("restart"));
	}

	[Fact]
	public void reaching_the_target_wins_and_unlocks_the_next_level() {
		Game.Start(1);
		run("tap play", "tap level0", "hold 1.3");
		Assert.True(shows("next") && shows("restart"));
		// After the win, frames still run but with deltaTime 0.
		Assert.Equal(0, Time.timeScale);
		run("tap next");
		Assert.StartsWith("scene: mainmenu", Game.Screen());
		Assert.True(shows("level0") && shows("level1") && !shows("level2"));
	}

	[Fact]
	public void pause_escape_restart_and_menu_in_a_level() {
		level(4);
		run("tap pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(shows("resume") && !shows("pause"));
		run("tap resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(shows("pause"));
		run("esc");
		Assert.Equal(0, Time.timeScale);
		Assert.False(shows("pause"));
		run("tap no");
		Assert.Equal(1, Time.timeScale);
		Assert.True(shows("pause"));
		run("hold 0.5", "tap restart");
		Assert.True(shows("pause") && !shows("restart"));
		run("hold 0.5", "tap menu");
		Assert.StartsWith("scene: mainmenu", Game.Screen());
	}

	[Fact]
	public void a_coin_on_the_way_adds_a_cherry_that_is_saved_when_the_run_ends() {
		level(4);
		run("hold 0.5");
		// A destroyed coin has left Engine.objects, so find gives a real null.
		Assert.Null(find<destroycoin>());
		Assert.Equal(1, PlayerPrefs.GetInt("cherry"));
		level(4);
		run("hold 0.5");
		// Prefs are cleared only per test, so the second run adds to the first cherry.
		Assert.Equal(2, PlayerPrefs.GetInt("cherry"));
	}

	[Fact]
	public void each_level_picks_its_background_and_the_foreground_scrolls_only_while_walking() {
		level(6);
		int pick = backgroundimagemove.rand;
		Assert.InRange(pick, 1, 2);
		Assert.Equal("background" + (pick + 1), find<backgroundimagemove>().background.sprite.name);
		Assert.Equal("foreground" + (pick + 1), find<offsetscript>().rend.material.name);
		level(12);
		run("wait 1");
		Assert.Equal(pick, backgroundimagemove.rand);
		offsetscript foreground = find<offsetscript>();
		Assert.Equal(0, foreground.offset);
		run("hold 1.3");
		float walked = foreground.offset;
		Assert.True(walked > 0);
		run("wait 1");
		Assert.Equal(walked, foreground.offset);
	}

	[Fact]
	public void the_stick_grows_faster_every_ten_points() {
		level(14);
		// A score of 9 means the next crossing reaches 10.
		find<Gamemanager1>().socre = 9;
		run("hold 1.3");
		Assert.Contains("score=10", Game.Screen());
		run("hold 0.2");
		Assert.Equal(0.6f, find<NEWSTICK>().transform.localScale.y, 3);
	}

	[Fact]
	public void the_help_text_fades_away_once_the_hero_walks() {
		level(4);
		run("wait 2");
		Assert.Contains("help=", Game.Screen());
		run("hold 1.3");
		Assert.DoesNotContain("help=", Game.Screen());
	}

	[Fact]
	public void walking_off_the_screen_or_into_a_pillar_ends_the_run() {
		level(4);
		run("hold 3");
		NEWPLAYER hero = find<NEWPLAYER>();
		Assert.True(shows("restart"));
		Assert.True(hero.transform.position.x < hero.targetx - 0.5f);
		level(4);
		// At (3, -1) the hero's box, x 2.8..3.2 and y -1..-0.2, overlaps pillar2's box, x 2.5..3.5
		// and y -4..0, so the next frame sends the collision.
		find<NEWPLAYER>().transform.position = new Vector3(3, -1, 0);
		run("wait 0.1");
		Assert.True(shows("restart"));
	}
}
