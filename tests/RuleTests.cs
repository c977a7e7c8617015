/*
 * Tests the rules and branches behind the jobs. These are level clocks, pausing, the last-seconds
 * tick, the HighestLevelAchieved and carUnlock prefs, map locks, the opponent's steering, drag and
 * contact rules, the pathfinding car without looping, and the limits of the car arrows. Cases are
 * listed as tuples and run in turn, each with a fresh Start that resets the statics.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest
{
	/// <summary>
	/// After 300 frames, five seconds at 60 a second, each level clock shows its limit minus the
	/// elapsed time.
	/// </summary>
	[Theory]
	[InlineData("Race1", "01:19")]
	[InlineData("Race2", "03:19")]
	[InlineData("Race3", "01:39")]
	[InlineData("Race4", "00:09")]
	public void Level_clock_starts_from_the_level_limit(string scene, string shown)
	{
		Start(scene);
		Run("frames 300");
		Assert.True(Drawn(shown));
	}

	[Fact]
	public void Back_key_pauses_the_clock_and_menu_leaves_the_race()
	{
		// The clock reads 01:17 after 120 paused frames and still reads it after resuming. Only
		// the menu click then leaves to scene 0 and restores timeScale to 1.
		Start("Race1");
		Run("frames 400", "key escape", "frames 120");
		Assert.True(Drawn("Paused") && Drawn("01:17") && !PlayerCar_Script.Race);
		Run("click 240 280", "frames 2");
		Assert.True(Drawn("01:17") && !Drawn("Paused"));
		Run("key escape", "frames 1", "click 560 280", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Clock_ticks_in_the_last_seconds_and_ends_the_game_at_zero()
	{
		GameControl.PlayerCar = "Car1";
		Start("Race4");
		// With wheelForce 0 the car never finishes, so the clock runs out. TickTock plays five
		// times, and the retry click reloads Race4, giving a second "scene 5 Race4" line.
		Script<PlayerCar_Script>("Car1").wheelForce = 0;
		Run("frames 900");
		Assert.True(GameGUI.gameOver && Time.timeScale == 0 && Drawn("Game_Over") && Drawn("00:00"));
		Assert.Equal(5, Regex.Matches(Log.ToString(), "audio TickTock").Count);
		Run("click 280 280", "frames 1");
		Assert.False(GameGUI.gameOver);
		Assert.Equal(2, Regex.Matches(Log.ToString(), "scene 5 Race4").Count);
	}

	/// <summary>
	/// The level stored as 2 is raised to 3 by winning, while 4 stays 4. Both cases load scene 3.
	/// </summary>
	[Fact]
	public void Next_raises_HighestLevelAchieved_only_from_the_level_won_and_loads_the_next_level()
	{
		foreach (var (before, after) in new[] { (2, 3), (4, 4) })
		{
			PlayerPrefs.SetInt("HighestLevelAchieved", before);
			Start("Race1");
			Run("frames 1");
			GameGUI.gameWin = true;
			Run("frames 1", "click 240 280", "frames 1");
			Assert.Equal(after, PlayerPrefs.GetInt("HighestLevelAchieved"));
			Assert.Equal(3, Application.loadedLevel);
		}
	}

	/// <summary>
	/// Expected values per level: Race2 leaves 1 as 1, Race3 raises 3 to 4, and Race4 keeps 4.
	/// </summary>
	[Fact]
	public void Finish_line_advances_carUnlock_only_from_the_value_just_below()
	{
		GameControl.PlayerCar = "Car1";
		foreach (var (scene, before, after) in new[] { ("Race2", 1, 1), ("Race3", 3, 4), ("Race4", 4, 4) })
		{
			PlayerPrefs.SetInt("carUnlock", before);
			Start(scene);
			Run("frames 1");
			Place("Car1", 0, 250);
			Run("frames 2");
			Assert.Equal(after, PlayerPrefs.GetInt("carUnlock"));
		}
	}

	[Fact]
	public void Maps_lock_by_carUnlock_and_refuse_locked_races()
	{
		// Each digit marks whether Lock2, Lock3 and Lock4 are shown. carUnlock 1 shows all three,
		// and 2 hides Lock2.
		foreach (var (unlock, locks) in new[] { (1, "111"), (2, "011") })
		{
			PlayerPrefs.SetInt("carUnlock", unlock);
			Start("Maps");
			Run("frames 1");
			Assert.Equal(locks, string.Concat(new[] { "Lock2", "Lock3", "Lock4" }.Select(n => Find(n).activeSelf ? "1" : "0")));
		}
		// Left at carUnlock 2, the locked level 3 loads 6, level 2 loads 3 and level 1 loads 2.
		Run("press Maps onLevel3Btn", "frames 1");
		Assert.Equal(6, Application.loadedLevel);
		Run("press Maps onLevel2Btn", "frames 1");
		Assert.Equal(3, Application.loadedLevel);
		AssertPressLoads("Maps", "Maps onLevel1Btn", 2);
	}

	[Fact]
	public void Opponent_clamps_its_steering_and_brakes_at_the_corners()
	{
		Start("Race1");
		AI_Script ai = Script<AI_Script>("EnemyCar");
		Rigidbody body = Find("EnemyCar").rigidbody;
		Run("frames 2");
		// From 45, -10 the target lies far to the side, so the front wheel is held at -25.
		Place("EnemyCar", 45, -10);
		ai.FixedUpdate();
		Assert.Equal(-25, ai.frontLeftWheel.localEulerAngles.y, 3);
		// Each case pairs a target cube and forward speed with the drag expected. For example,
		// Cube6 gives drag 10 at speed 15 but 0 at speed 5.
		foreach (var (cube, speed, drag) in new[] { ("Cube6", 15f, 10f), ("Cube6", 5f, 0f), ("Cube10", 25f, 20f), ("Cube10", 15f, 0f), ("Cube18", 5f, 1f), ("Cube1", 30f, 0f) })
		{
			Run("frames 2");
			ai.activeWayPoint2 = Script<WayPoint>(cube);
			body.velocity = new Vector3(0, 0, speed);
			ai.FixedUpdate();
			Assert.Equal(drag, body.drag);
		}
	}

	[Fact]
	public void Opponent_drives_only_with_wheel_contact_and_turns_back_to_its_path_when_slow()
	{
		Start("Race1");
		GameObject enemy = Find("EnemyCar");
		// At a height of 10 the opponent gains no speed and keeps its rotation over 60 frames.
		enemy.transform.position = new Vector3(5, 10, 0);
		Run("frames 60");
		Assert.Equal(0, enemy.rigidbody.velocity.magnitude);
		Assert.Equal(Quaternion.identity, enemy.transform.rotation);
		Place("EnemyCar", 5, 30);
		Run("frames 2");
		// Stopped at 45, 30, one frame is enough to turn so Cube6 lies straight ahead, with local
		// x near 0.
		Place("EnemyCar", 45, 30);
		enemy.rigidbody.velocity = Vector3.zero;
		Run("frames 1");
		Assert.Equal(0, enemy.transform.InverseTransformPoint(Find("Cube6").transform.position).x, 2);
	}

	[Fact]
	public void Pathfinding_car_stops_after_its_last_waypoint_when_not_looping()
	{
		Start("Race1");
		pathfinding car = Script<pathfinding>("PathCar");
		// Without looping, the car ends on index 4 with zero speed and no exception logged.
		car.loop = false;
		Run("frames 230");
		Assert.Equal(4, car.currentWaypoint);
		Assert.Equal(0, Find("PathCar").rigidbody.velocity.magnitude);
		Assert.DoesNotContain("exception", Log.ToString());
	}

	/// <summary>
	/// Next on the last level wraps to scene 0.
	/// </summary>
	[Fact]
	public void Next_from_the_last_level_returns_to_scene_0()
	{
		AssertPressLoads("Race4", "Levels NextBtnClick", 0);
	}

	[Fact]
	public void Car_arrows_stop_at_their_caps()
	{
		Start("Garage");
		// Left from Car1 stays on Car1. Five right presses stop at count 3, which is Car4.
		Run("frames 1", "press Arrows Onbtnleft");
		Assert.Equal("Car1", GameControl.PlayerCar);
		for (int i = 0; i < 5; i++)
			Run("press Arrows Onbtnright");
		Assert.Equal(3, Script<Arrows>("Arrows").count);
		Assert.Equal("Car4", GameControl.PlayerCar);
	}
}
