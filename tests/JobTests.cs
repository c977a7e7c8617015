/*
 * Each test drives one scene through the command helpers and checks one job. The jobs are the
 * splash and loading screens, the title menu with its ad and store links, car choice, map locks,
 * the race HUD, driving for the player, the opponent and the pathfinding car, the finish, win, end
 * and grass triggers, time mode and the delayed popup. Assertions read loaded scene indices,
 * object visibility, drawn item names, Time.timeScale, prefs and log lines. The log keeps
 * everything written since the constructor, so counts span every Start made within one test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, through the example's scenes.
public class JobTests : GameTest
{
	/// <summary>
	/// Both textures are drawn on the first frame, but scene 1 only loads during the next two
	/// frames.
	/// </summary>
	[Fact]
	public void Splash_draws_its_textures_then_loads_scene_1()
	{
		Start("Splash");
		Run("frames 1");
		Assert.True(Drawn("splash") && Drawn("loading"));
		Run("frames 2");
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// The bar is 160 wide after 100 frames, and only one "scene 1" log line appears even though
	/// 110 more frames run. This shows the load is issued once.
	/// </summary>
	[Fact]
	public void Loading_follows_MusicOn_fills_the_bar_and_loads_scene_1_once()
	{
		Pref("MusicOn", "True");
		Start("Loading");
		Run("frames 100");
		Assert.False(AudioListener.pause);
		Assert.Equal(160, Engine.Drawn.Single(d => d.What == "Health-bar").Rect.width, 0);
		Run("frames 110");
		Assert.Single(Regex.Matches(Log.ToString(), "scene 1 "));
		// A second run with MusicOn stored as "False" must pause audio within one frame.
		Pref("MusicOn", "False");
		Start("Loading");
		Run("frames 1");
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void Screen_never_sleeps_and_escape_quits()
	{
		Start("Garage");
		Run("frames 1");
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Run("key escape", "frames 1");
		Assert.True(Engine.Quitted);
	}

	/// <summary>
	/// Both spellings of the quit handler are tried. Each one opens QuitPanel and freezes time by
	/// setting timeScale to 0.
	/// </summary>
	[Fact]
	public void Title_menu_plays_opens_the_store_and_quits_behind_an_ad()
	{
		foreach (string quit in new[] { "Onbtnquit", "OnBtnQuit" })
		{
			Start("MainMenu");
			Run("frames 1", "press Canvas " + quit);
			Assert.True(Find("QuitPanel").activeSelf);
			Assert.Equal(0, Time.timeScale);
		}
		Start("MainMenu");
		Run("frames 1", "key escape", "frames 1");
		Assert.True(Find("QuitPanel").activeSelf);
		// The count of three covers all three MainMenu runs in this test, since the log is never
		// cleared between them.
		Assert.Equal(3, Regex.Matches(Log.ToString(), "Heyzap interstitial shown").Count);
		// The two buttons log "open" lines for the developer page and the app details page.
		Run("press Canvas Onbtnmore", "press Canvas Onbtnrate");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=", Log.ToString());
		Assert.Contains("open https://play.google.com/store/apps/details?id=", Log.ToString());
		Run("press Canvas Onbtnplay", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// The playads plug-in reports an interstitial as loaded once it is asked for. Ten frames are
	/// therefore enough for one request with InterUnit_Id and exactly one display.
	/// </summary>
	[Fact]
	public void Interstitial_is_asked_with_the_unit_id_and_shows_once()
	{
		Start("MainMenu");
		Run("frames 10");
		Assert.Contains("ad: interstitial asked for unit " + AdmobInterstitial.InterUnit_Id, Log.ToString());
		Assert.Single(Regex.Matches(Log.ToString(), "ad: interstitial shown"));
	}

	[Fact]
	public void Arrows_show_only_the_chosen_car()
	{
		Start("Garage");
		Run("frames 1");
		Assert.Equal("Car1", GameControl.PlayerCar);
		// From Car1, right, right, left ends on Car2, and among Scenes.CarNames only Car2 remains
		// active.
		Run("press Arrows Onbtnright", "press Arrows Onbtnright", "press Arrows Onbtnleft", "frames 1");
		Assert.Equal("Car2", GameControl.PlayerCar);
		Assert.Equal(new[] { "Car2" }, Scenes.CarNames.Where(n => Find(n).activeSelf));
	}

	[Fact]
	public void Garage_menu_opens_dialogs_and_loads_its_scenes()
	{
		Start("CarMenu");
		Run("frames 1", "press Menu Onbtnrace", "press Menu Onbtndetails");
		Assert.Equal("Car1", GameControl.PlayerCar);
		Assert.True(Find("RaceDialogue").activeSelf && Find("DetailsDialogue").activeSelf);
		// A click at 700 290 picks Car2 in both garage menus and draws the Locked and left_arrow
		// textures.
		foreach (string scene in new[] { "CarMenu", "CarMenus" })
		{
			Start(scene);
			Run("frames 1", "click 700 290", "frames 2");
			Assert.Equal("Car2", GameControl.PlayerCar);
			Assert.Equal(new[] { "Car2" }, Scenes.CarNames.Where(n => Find(n).activeSelf));
			Assert.True(Drawn("Locked") && Drawn("left_arrow"));
		}
		// Classic from CarMenu loads 2, time zone from CarMenus loads 3, and back loads 0.
		AssertPressLoads("CarMenu", "Menu onbtnClassic", 2);
		AssertPressLoads("CarMenus", "Menus onbtnTimeZone", 3);
		AssertPressLoads("CarMenu", "Menu Onbtnback", 0);
	}

	[Fact]
	public void Modes_load_classic_and_time_mode()
	{
		// The Garage's mode buttons load different indices, 3 and 4, than the CarMenu buttons
		// above.
		AssertPressLoads("Garage", "Modes OnClassicBtn", 3);
		AssertPressLoads("Garage", "Modes OnTimeZoneBtn", 4);
	}

	[Fact]
	public void Maps_show_locks_and_load_only_unlocked_races()
	{
		// With carUnlock at 3, only Lock4 stays shown. Pressing the locked level 4 loads 6, while
		// the unlocked level 3 loads 4.
		Pref("carUnlock", 3);
		Start("Maps");
		Run("frames 1", "press Maps onLevel4Btn", "frames 1");
		Assert.Equal(new[] { false, false, true }, new[] { "Lock2", "Lock3", "Lock4" }.Select(n => Find(n).activeSelf));
		Assert.Equal(6, Application.loadedLevel);
		Run("press Maps onLevel3Btn", "frames 1");
		Assert.Equal(4, Application.loadedLevel);
		AssertPressLoads("Maps", "Maps BackBtnClick", 0);
	}

	[Fact]
	public void Race_keeps_only_the_chosen_car_and_hands_it_to_the_opponent()
	{
		Start("Garage");
		// Two right presses pick Car3. The choice survives the scene load through the static
		// GameControl.PlayerCar, and the opponent's AI_Script must hold that same object.
		Run("frames 1", "press Arrows Onbtnright", "press Arrows Onbtnright", "press Modes OnClassicBtn", "frames 2");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(new[] { "Car3" }, Scenes.CarNames.Where(n => Find(n).activeSelf));
		Assert.Same(Find("Car3"), Script<AI_Script>("EnemyCar").PlayerCar);
	}

	[Fact]
	public void Player_car_drives_brakes_and_boosts()
	{
		// Setting PlayerCar before Start stands in for choosing a car in the garage.
		GameControl.PlayerCar = "Car1";
		Start("Race1");
		// 400 frames cover the 240-frame countdown seen in the HUD test, so the race has begun.
		// currentSpeed must lie within half a unit below velocity.z.
		Run("frames 400");
		Rigidbody car = Find("Car1").rigidbody;
		float speed = car.velocity.z;
		Assert.True(PlayerCar_Script.Race && speed > 10);
		Assert.InRange(PlayerCar_Script.currentSpeed, speed - 0.5f, speed);
		// After 30 frames of this touch, speed falls below half and brake particles show.
		Run("touch 50 430", "frames 30");
		Assert.True(car.velocity.z < speed / 2 && GameGUI.BrakeParticles.activeSelf);
		// This touch starts the boost. The boost flag, its particles and boost_h are on, and the
		// brake particles are turned off.
		Run("touch 660 380", "frames 5");
		Assert.True(PlayerCar_Script.Boost && GameGUI.BoostParticles.activeSelf && Drawn("boost_h"));
		Assert.False(GameGUI.BrakeParticles.activeSelf);
		// Releasing the touch ends the boost and hides its particles within five frames.
		Run("release", "frames 5");
		Assert.False(PlayerCar_Script.Boost || GameGUI.BoostParticles.activeSelf);
		// A tilt of 0.5 turns the car so its rotation y becomes positive.
		Run("tilt 0.5", "frames 10");
		Assert.True(Find("Car1").transform.rotation.y > 0);
	}

	[Fact]
	public void Race_HUD_counts_down_starts_the_race_and_pauses()
	{
		GameControl.PlayerCar = "Car1";
		Start("Race1");
		// The same pause and resume clicks used at the end are made early. The countdown still
		// draws 33, 22, 11 and Go in turn, sixty frames apart, with Race false until after Go.
		Run("frames 29", "click 740 40", "frames 1", "click 240 280", "frames 1");
		foreach (string picture in new[] { "33", "22", "11", "Go" })
		{
			Assert.True(Drawn(picture), picture);
			Assert.False(PlayerCar_Script.Race);
			Run("frames 60");
		}
		Assert.True(PlayerCar_Script.Race);
		// The engine idle sound is logged once, when the race starts.
		Assert.Single(Regex.Matches(Log.ToString(), "audio EngineIdle"));
		Run("frames 30");
		Assert.True(Drawn("01:19") && Drawn("SpeedNeddle") && Drawn("TempuratureNeddle") && Drawn("boost_n"));
		// Once moving, the speed needle's rotation is above -140.
		Assert.True(Engine.Drawn.Single(d => d.What == "SpeedNeddle").Rotation > -140);
		Run("click 740 40", "frames 1");
		Assert.True(Drawn("Paused") && Time.timeScale == 0 && !PlayerCar_Script.Race);
		Run("click 240 280", "frames 2");
		Assert.True(Time.timeScale == 1 && PlayerCar_Script.Race && !Drawn("Paused"));
	}

	/// <summary>
	/// Level panels are opened by setting Levels_GUI.levelCompleteFlag directly, not by finishing
	/// the race.
	/// </summary>
	[Fact]
	public void Level_panels_follow_their_buttons()
	{
		Start("Race1");
		Run("frames 1");
		Levels_GUI.levelCompleteFlag = true;
		Run("frames 1");
		Assert.True(Find("LevelCompletePanel").activeSelf && Time.timeScale == 0);
		// Next from Race1 loads 3, and Restart also reloads 3.
		Run("press Levels NextBtnClick", "frames 1");
		Assert.Equal(3, Application.loadedLevel);
		Run("press Levels PauseBtnClick");
		Assert.True(Find("PauseDialoguePanel").activeSelf && Time.timeScale == 0);
		Assert.Contains("Heyzap interstitial shown", Log.ToString());
		Run("press Levels ResumeBtnClick");
		Assert.False(Find("PauseDialoguePanel").activeSelf || Time.timeScale == 0);
		Run("press Levels RestartBtnClick", "frames 1");
		Assert.Equal(3, Application.loadedLevel);
		Run("key escape", "frames 1");
		Assert.True(Find("LevelQuitPanel").activeSelf);
		Run("press Levels OnBtnNo");
		Assert.False(Find("LevelQuitPanel").activeSelf);
		Run("press Levels HomeBtnClick", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		// Home has left the race, so Race1 is loaded again before the quit panel's Yes can end the
		// program.
		Run("load Race1", "press Levels OnBtnYes");
		Assert.True(Engine.Quitted);
	}

	/// <summary>
	/// The opponent is placed at -30, 50; two frames later it moves at about 10 along x with no
	/// vertical speed.
	/// </summary>
	[Fact]
	public void Opponent_drives_its_waypoint_chain()
	{
		Start("Race1");
		Rigidbody enemy = Find("EnemyCar").rigidbody;
		Run("frames 1");
		Place("EnemyCar", -30, 50);
		Run("frames 2");
		Assert.Equal(10, enemy.velocity.x, 1);
		Assert.Equal(0, enemy.velocity.y);
		// A fresh run: after 60 frames the opponent drives forward faster than 5, and after 140
		// more it heads for Cube6.
		Start("Race1");
		AI_Script ai = Script<AI_Script>("EnemyCar");
		enemy = Find("EnemyCar").rigidbody;
		Run("frames 60");
		Assert.True(enemy.velocity.z > 5);
		Run("frames 140");
		Assert.Equal("Cube6", ai.activeWayPoint2.name);
		// FinishTime is called after 200 frames, so the expected time is 200 / 60, about 3.3
		// seconds.
		ai.FinishTime();
		Assert.Equal(200 / 60f, AI_Script.RaceFinishTime, 1);
		// stopCar zeroes the velocity and switches gravity off.
		ai.stopCar();
		Assert.Equal(0, enemy.velocity.magnitude);
		Assert.False(enemy.useGravity);
	}

	/// <summary>
	/// After 30 frames waypoint[1] is filled, and after 200 more waypoint[3] is filled and
	/// currentWaypoint has looped back to 1.
	/// </summary>
	[Fact]
	public void Pathfinding_car_fills_its_waypoints_and_loops()
	{
		Start("Race1");
		pathfinding car = Script<pathfinding>("PathCar");
		Run("frames 30");
		Assert.Same(Find("Waypoint1").transform, car.waypoint[1]);
		Run("frames 200");
		Assert.Same(Find("Waypoint3").transform, car.waypoint[3]);
		Assert.Equal(1, car.currentWaypoint);
		// With the index forced to 4 and a speed of 5, the car must keep speed above 4 for three
		// frames.
		car.currentWaypoint = 4;
		Find("PathCar").rigidbody.velocity = new Vector3(0, 0, 5);
		Run("frames 3");
		Assert.True(Find("PathCar").rigidbody.velocity.magnitude > 4);
		// When Waypoint2 is renamed, the car stays at index 2 and nothing logs an exception.
		Start("Race1");
		Find("Waypoint2").name = "Gone";
		Run("frames 100");
		Assert.Equal(2, Script<pathfinding>("PathCar").currentWaypoint);
		Assert.DoesNotContain("exception", Log.ToString());
	}

	[Fact]
	public void Finish_line_unlocks_completes_the_level_or_ends_the_game()
	{
		// The opponent reaching z 250 first ends the game and leaves carUnlock unset. The player
		// reaching it completes the level and sets carUnlock to 2.
		GameControl.PlayerCar = "Car1";
		Start("Race1");
		Run("frames 1");
		Place("EnemyCar", 5, 250);
		Run("frames 2");
		Assert.True(Find("GameOverPanel").activeSelf && Time.timeScale == 0);
		Assert.Equal("", PlayerPrefs.GetString("carUnlock"));
		Start("Race1");
		Run("frames 1");
		Place("Car1", 0, 250);
		Run("frames 2");
		Assert.True(Levels_GUI.levelCompleteFlag && Find("LevelCompletePanel").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("carUnlock"));
	}

	[Fact]
	public void Win_trigger_wins_and_freezes_time()
	{
		GameControl.PlayerCar = "Car1";
		Start("Race1");
		Run("frames 1");
		// The win trigger at z 300 sets gameWin, freezes time and draws Level-Complete.
		Place("Car1", 0, 300);
		Run("frames 2");
		Assert.True(GameGUI.gameWin && Time.timeScale == 0 && Drawn("Level-Complete"));
	}

	[Fact]
	public void End_trigger_loads_the_next_scene_half_a_second_later()
	{
		GameControl.PlayerCar = "Car1";
		Start("Race1");
		Run("frames 1");
		// Half a second is 30 frames at 60 a second. So the level is still 2 after 25 frames and
		// has become 3 by 35.
		Place("Car1", 0, 350);
		Run("frames 25");
		Assert.Equal(2, Application.loadedLevel);
		Run("frames 10");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void Time_mode_counts_down_and_ends_the_game_at_zero()
	{
		// Race3 starts its count at ": 3:20".
		Start("Race3");
		Run("frames 1");
		Assert.True(Drawn(": 3:20"));
		// 0.05 seconds is three frames at 60 a second, so five frames reach zero and open
		// TimeOverPanel.
		timer.totaltime = 0.05f;
		Run("frames 5");
		Assert.True(Find("TimeOverPanel").activeSelf && Time.timeScale == 0);
	}

	[Fact]
	public void Grass_shows_the_warning_and_the_inner_one_hides_it_again()
	{
		GameControl.PlayerCar = "Car1";
		Start("Race1");
		Run("frames 1");
		// At x 20 both warnings show. Back at x 0 the inner one hides while the outer one stays.
		Place("Car1", 20, 0);
		Run("frames 2");
		Assert.True(Find("WarningInner").activeSelf && Find("WarningOuter").activeSelf);
		Place("Car1", 0, 0);
		Run("frames 2");
		Assert.False(Find("WarningInner").activeSelf);
		Assert.True(Find("WarningOuter").activeSelf);
	}

	/// <summary>
	/// 12000 frames is 200 seconds at 60 a second. The popup is still hidden on frame 11999 and
	/// shown on frame 12000.
	/// </summary>
	[Fact]
	public void Delayed_object_appears_after_12000_frames_and_asif_starts_over()
	{
		Start("MainMenu");
		Run("frames 11999");
		Assert.False(Find("RatePopup").activeSelf);
		Run("frames 1");
		Assert.True(Find("RatePopup").activeSelf);
		// The asif button hides the popup and resets the Canvas script's count to 0.
		Run("press Canvas asif");
		Assert.False(Find("RatePopup").activeSelf);
		Assert.Equal(0, Script<NewBehaviourScript>("Canvas").count);
	}
}
