/*
 * Draws the race HUD for a driving level: a 3-2-1-Go countdown, a level clock, speed and
 * temperature gauges, a boost icon, and the pause, game-over and level-complete menus. Start picks
 * the time limit from the loaded scene index and loads the textures and sounds from Resources.
 * Update turns Escape into a pause and records the frame time, and OnGUI runs the clock and draws
 * everything on each GUI event. State is shared through static fields here and through
 * PlayerCar_Script's static Race, Boost and currentSpeed. Pausing sets Time.timeScale to 0 and
 * pauses the AudioListener, and each menu button that leaves a screen sets timeScale back to 1.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameGUI : MonoBehaviour
{
	private Texture2D SpeedMeterNeedle;

	private Texture2D TempuratureMeterNeedle;

	private Texture2D SpeedOMeter;

	private Texture2D TempuratureMeter;

	private AudioClip StartTune;

	private Texture2D three;

	private Texture2D two;

	private Texture2D one;

	private Texture2D go;

	private Texture2D BoostNormal;

	private Texture2D BoostHover;

	/// <summary>
	/// OnGUI swaps this between BoostNormal and BoostHover on every GUI event, following
	/// PlayerCar_Script.Boost.
	/// </summary>
	[NonSerialized]
	public static Texture2D BoostTexture;

	/// <summary>
	/// Top-left corner of the drawn boost icon in GUI coordinates, with y growing downward, so 0.72
	/// of the height puts it in the lower part of the screen.
	/// </summary>
	public Vector2 BoostPosVoctor;

	[NonSerialized]
	public static Rect BoostPos;

	/// <summary>
	/// Start fills this from the scene object named "Brake", so that object with a GUITexture must
	/// exist or Start throws.
	/// </summary>
	[NonSerialized]
	public static GUITexture brakePedal;

	/// <summary>
	/// OnGUI calls SetActive on this whenever Boost is false, so it must be non-null by then.
	/// </summary>
	[NonSerialized]
	public static GameObject BoostParticles;

	[NonSerialized]
	public static GameObject BrakeParticles;

	private AudioClip clicksound;

	private bool isPause;

	/// <summary>
	/// Static, so it keeps its value across scene loads. The game-over buttons clear it before
	/// reloading.
	/// </summary>
	[NonSerialized]
	public static bool gameOver;

	[NonSerialized]
	public static bool gameWin;

	/// <summary>
	/// Once nonzero, OnGUI stops measuring the clock from startTime and uses the per-frame
	/// difference instead.
	/// </summary>
	private int gameOverCounter;

	/// <summary>
	/// Level time limit in seconds. The 10 set in Awake remains for scene indexes that Start does
	/// not map.
	/// </summary>
	private float countDownSeconds;

	private float displayMinutes;

	private float displaySeconds;

	private float guiTime;

	private float startTime;

	private float restSeconds;

	private float roundedRestSeconds;

	private float roundedRestSecond;

	/// <summary>
	/// Accumulates scaled frame time and is reset after each tick sound, so ticks are spaced by at
	/// least one second of game time.
	/// </summary>
	private double time;

	private float lastUpdateTime;

	/// <summary>
	/// Time.time at the moment of pausing. Resume subtracts it to get the pause length.
	/// </summary>
	private float PauseStrt;

	private float PauseTotal;

	private AudioClip TimeAlart;

	private int LevelIndex;

	public GUIStyle PauseStyle;

	public GUIStyle PauseBGStyle;

	public GUIStyle GameOverBGStyle;

	public GUIStyle ResumeStyle;

	public GUIStyle RestartStyle;

	public GUIStyle MenuStyle;

	public GUIStyle LevelComplete;

	public GUIStyle NextLevel;

	public GUIStyle TimeStyle;

	private AudioClip EngineStart;

	private AudioClip cardemagesound;

	[NonSerialized]
	public static float CarTempurature;

	private float timmer;

	private float timmerdelay = 0.2f;

	[NonSerialized]
	public static bool tempIcon;

	[NonSerialized]
	public static int demageCount;

	private Texture2D TempTexture;

	private AudioClip accelerationSound;

	/// <summary>
	/// Guards the engine sound so it starts only once per scene load.
	/// </summary>
	private bool soundEngine = true;

	public virtual void Awake()
	{
		startTime = Time.time;
		countDownSeconds = 10;
		// The setting is stored as the text "True". A missing key or any other text leaves all
		// audio paused.
		if (PlayerPrefs.GetString("SoundEffect") == "True")
		{
			AudioListener.pause = false;
		}
		else
		{
			AudioListener.pause = true;
		}
		cardemagesound = Resources.Load("Crash") as AudioClip;
		CarTempurature = 0f;
	}

	public virtual void Start()
	{
		// The build index of the scene selects the time limit. For example, scene 3 gets 200
		// seconds.
		LevelIndex = Application.loadedLevel;
		if (LevelIndex == 1)
		{
			countDownSeconds = 60;
		}
		else if (LevelIndex == 2)
		{
			countDownSeconds = 80;
		}
		else if (LevelIndex == 3)
		{
			countDownSeconds = 200f;
		}
		else if (LevelIndex == 4)
		{
			countDownSeconds = 100;
		}
		// Start resets startTime again, so the clock counts from the first frame rather than from
		// Awake.
		startTime = Time.time;
		// These statics outlive scene reloads, so they are reset here for each new level.
		tempIcon = false;
		demageCount = 0;
		accelerationSound = Resources.Load("EngineIdle") as AudioClip;
		clicksound = Resources.Load("click") as AudioClip;
		TempTexture = Resources.Load("temp") as Texture2D;
		SpeedMeterNeedle = Resources.Load("SpeedNeddle") as Texture2D;
		TempuratureMeterNeedle = Resources.Load("TempuratureNeddle") as Texture2D;
		SpeedOMeter = Resources.Load("SpeedMeter") as Texture2D;
		TempuratureMeter = Resources.Load("TempuratureMeter") as Texture2D;
		StartTune = Resources.Load("321") as AudioClip;
		three = Resources.Load("33") as Texture2D;
		two = Resources.Load("22") as Texture2D;
		one = Resources.Load("11") as Texture2D;
		go = Resources.Load("Go") as Texture2D;
		BoostNormal = Resources.Load("boost_n") as Texture2D;
		BoostHover = Resources.Load("boost_h") as Texture2D;
		BoostTexture = BoostNormal;
		BoostPos = new Rect(Screen.width * 0.786f, Screen.height * 0.12f, Screen.height * 0.18f, Screen.height * 0.18f);
		BoostPosVoctor = new Vector2(Screen.width * 0.786f, Screen.height * 0.72f);
		brakePedal = GameObject.Find("Brake").guiTexture;
		brakePedal.pixelInset = new Rect(0, 0, Screen.width * 0.3f, Screen.height * 0.3f);
		TimeAlart = Resources.Load("TickTock") as AudioClip;
		PauseStyle.normal.background = Resources.Load("pause-n") as Texture2D;
		PauseStyle.hover.background = Resources.Load("Pause-h") as Texture2D;
		PauseBGStyle.normal.background = Resources.Load("Paused") as Texture2D;
		GameOverBGStyle.normal.background = Resources.Load("Game_Over") as Texture2D;
		ResumeStyle.normal.background = Resources.Load("Resume_N") as Texture2D;
		ResumeStyle.hover.background = Resources.Load("Resume_H") as Texture2D;
		RestartStyle.normal.background = Resources.Load("Restart_N") as Texture2D;
		RestartStyle.hover.background = Resources.Load("Restart_H") as Texture2D;
		MenuStyle.normal.background = Resources.Load("Home_N") as Texture2D;
		MenuStyle.hover.background = Resources.Load("Home_H") as Texture2D;
		LevelComplete.normal.background = Resources.Load("Level-Complete") as Texture2D;
		NextLevel.normal.background = Resources.Load("Next_N") as Texture2D;
		NextLevel.hover.background = Resources.Load("Next_H") as Texture2D;
		TimeStyle.normal.background = Resources.Load("Pause") as Texture2D;
	}

	public virtual void Update()
	{
		time += Time.deltaTime;
		// Escape pauses the same way as the pause button, but without the click sound.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			AudioListener.pause = true;
			PlayerCar_Script.Race = false;
			isPause = true;
			Time.timeScale = 0f;
			PauseStrt = Time.time;
		}
		// OnGUI reads this when not racing, so Time.time minus this stays close to zero and the
		// clock holds near the full limit.
		lastUpdateTime = Time.time;
	}

	public virtual void OnGUI()
	{
		if (tempIcon)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.88f, Screen.height * 0.45f, Screen.width * 0.08f, Screen.height * 0.1f), TempTexture);
		}
		// Each image shows during a one-second window of timeSinceLevelLoad. The bounds are
		// strict, so exactly 1.0 s shows nothing for that event.
		if (Time.timeSinceLevelLoad > 0 && Time.timeSinceLevelLoad < 1)
		{
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.18f), three);
		}
		if (Time.timeSinceLevelLoad > 1 && Time.timeSinceLevelLoad < 2)
		{
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.18f), two);
		}
		if (Time.timeSinceLevelLoad > 2 && Time.timeSinceLevelLoad < 3)
		{
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.18f), one);
		}
		if (Time.timeSinceLevelLoad > 3 && Time.timeSinceLevelLoad < 4)
		{
			GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.18f), go);
		}
		// Unless paused, Race is set on every GUI event during this second; the engine sound starts
		// once.
		if (Time.timeSinceLevelLoad > 4 && Time.timeSinceLevelLoad < 5 && !isPause)
		{
			PlayerCar_Script.Race = true;
			if (soundEngine)
			{
				audio.clip = accelerationSound;
				audio.Play();
				soundEngine = false;
			}
		}
		if (PlayerCar_Script.Race && gameOverCounter == 0)
		{
			// Subtracts the three countdown seconds from the time since Start. When Race turns on
			// at about 4 s, guiTime is about 1.
			guiTime = Time.time - startTime - 3;
		}
		else
		{
			guiTime = Time.time - lastUpdateTime;
		}
		// The total paused time is added back, so pauses do not use up the level clock.
		// Example on level 1 (60 s): racing, 13 s after start with 2 s paused gives guiTime 10, so
		// 60 - 10 + 2 = 52, shown as 00:52.
		restSeconds = countDownSeconds - guiTime + PauseTotal;
		// Rounds up, so 4.3 seconds left shows as 5. The value is 0 only while restSeconds lies in
		// (-1, 0].
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		if (roundedRestSeconds > 0 && !isPause && !gameOver)
		{
			// Example: 125 seconds splits into 2 minutes and 5 seconds.
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = UnityBuiltins.parseInt(roundedRestSeconds / 60);
		}
		// In the last five whole seconds, a tick plays when at least one second has built up in
		// time.
		if (roundedRestSeconds >= 1 && roundedRestSeconds <= 5 && time > 1 && !isPause)
		{
			audio.PlayOneShot(TimeAlart);
			time = 0;
		}
		else if (roundedRestSeconds == 0 && !isPause)
		{
			// Time runs out: racing stops and timeScale 0 freezes the scene until a game-over
			// button is pressed.
			gameOver = true;
			PlayerCar_Script.Race = false;
			gameOverCounter++;
			displaySeconds = 0;
			displayMinutes = 0;
			Time.timeScale = 0f;
		}
		// The "00" format pads both parts to two digits, so 2 and 5 print as 02:05.
		GUI.Label(new Rect(Screen.width * 0.83f, Screen.height * 0.2f, Screen.height * 0.25f, Screen.height * 0.083f), string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), TimeStyle);
		// The speedometer group is 0.9 of the screen height wide and 0.42 tall. The dial is drawn
		// as a square of the group's height.
		Rect screenRect = new Rect(0.5f * Screen.width, 0.6f * Screen.height, 0.9f * Screen.height, 0.42f * Screen.height);
		GUI.BeginGroup(screenRect);
		float width = screenRect.width;
		float height = screenRect.height;
		Rect speedOMeterPosition = new Rect(0, 0, height, height);
		GUI.DrawTexture(speedOMeterPosition, SpeedOMeter);
		Rect needlePosition = new Rect(0.5f * width - 0.06f * height * 0.5f, 0.5f * height - 0.43f * height, 0.06f * height, 0.45f * height);
		Vector2 center = new Vector2(0.5f * height, 0.5f * height);
		// Maps speed to degrees: 0 gives -140, 100 gives -12, and about 218.75 gives +140.
		float angle = PlayerCar_Script.currentSpeed * 1.28f - 140;
		// Rotates GUI.matrix about the dial centre so that the needle draws turned. The identity
		// reset after EndGroup keeps later elements unrotated.
		GUIUtility.RotateAroundPivot(angle, center);
		Matrix4x4 oldMatrix = GUI.matrix;
		GUI.DrawTexture(needlePosition, SpeedMeterNeedle);
		GUI.matrix = oldMatrix;
		GUI.EndGroup();
		GUI.matrix = Matrix4x4.identity;
		Rect TempscreenRect = new Rect(Screen.width * 0.752f, 0.662f * Screen.height, 0.3f * Screen.height, 0.3f * Screen.height);
		GUI.BeginGroup(TempscreenRect);
		float Tempwidth = TempscreenRect.width;
		float Tempheight = TempscreenRect.height;
		Rect TempMeterPosition = new Rect(0, 0, Tempheight, Tempheight);
		GUI.DrawTexture(TempMeterPosition, TempuratureMeter);
		Rect TempNeedlePosition = new Rect(0.5f * Tempwidth - 0.06f * Tempheight * 0.5f, 0.5f * Tempheight - 0.38f * Tempheight, 0.06f * Tempheight, 0.4f * Tempheight);
		Vector2 Tempcenter = new Vector2(0.5f * Tempheight, 0.5f * Tempheight);
		// Maps temperature to degrees: 0 gives -140, 50 gives -10, and about 107.7 gives +140.
		float Tempangle = CarTempurature * 2.6f - 140;
		GUIUtility.RotateAroundPivot(Tempangle, Tempcenter);
		Matrix4x4 TempoldMatrix = GUI.matrix;
		GUI.DrawTexture(TempNeedlePosition, TempuratureMeterNeedle);
		GUI.matrix = TempoldMatrix;
		GUI.EndGroup();
		GUI.matrix = Matrix4x4.identity;
		// Boost is read on every GUI event. The particles are switched off only in the non-boost
		// branch.
		if (PlayerCar_Script.Boost)
		{
			BoostTexture = BoostHover;
		}
		else
		{
			BoostTexture = BoostNormal;
			BoostParticles.SetActive(false);
		}
		GUI.DrawTexture(new Rect(BoostPosVoctor.x, BoostPosVoctor.y, Screen.height * 0.18f, Screen.height * 0.18f), BoostTexture);
		// The button is square, with both sides taken from the screen width.
		if (GUI.Button(new Rect(Screen.width * 0.88f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.width * 0.1f), string.Empty, PauseStyle))
		{
			audio.PlayOneShot(clicksound);
			AudioListener.pause = true;
			Time.timeScale = 0f;
			isPause = true;
			PauseStrt = Time.time;
			PlayerCar_Script.Race = false;
		}
		if (isPause)
		{
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), string.Empty, PauseBGStyle);
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, ResumeStyle))
			{
				AudioListener.pause = false;
				audio.PlayOneShot(clicksound);
				isPause = false;
				Time.timeScale = 1f;
				// Racing resumes only when the countdown has ended. A pause taken during the
				// countdown leaves Race off.
				PlayerCar_Script.Race = Time.timeSinceLevelLoad > 4;
				// Adds this pause's length, measured by Time.time from PauseStrt, to the running
				// total that the clock adds back.
				PauseTotal = Time.time - PauseStrt + PauseTotal;
			}
			if (GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, RestartStyle))
			{
				AudioListener.pause = false;
				audio.PlayOneShot(clicksound);
				isPause = false;
				Time.timeScale = 1f;
				gameOverCounter++;
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, MenuStyle))
			{
				AudioListener.pause = false;
				audio.PlayOneShot(clicksound);
				isPause = false;
				Time.timeScale = 1f;
				Application.LoadLevel("MainMenu");
			}
		}
		if (gameOver)
		{
			// Clears the pause flag so the pause menu is not drawn together with the game-over
			// screen.
			isPause = false;
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), string.Empty, GameOverBGStyle);
			if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, RestartStyle))
			{
				audio.PlayOneShot(clicksound);
				gameOver = false;
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, MenuStyle))
			{
				audio.PlayOneShot(clicksound);
				gameOver = false;
				Time.timeScale = 1f;
				Application.LoadLevel("MainMenu");
			}
		}
		if (gameWin)
		{
			// Clears the pause flag so the pause menu and the level-complete screen do not
			// overlap.
			isPause = false;
			GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.8f), string.Empty, LevelComplete);
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, NextLevel))
			{
				audio.PlayOneShot(clicksound);
				print(PlayerPrefs.GetInt("HighestLevelAchieved"));
				// Raises the stored value by one when the level won (its build index) is the highest
				// reached. Values 1 to 5 step up; 6, a missing key (0) or anything else is left as is.
				if (PlayerPrefs.GetInt("HighestLevelAchieved") == 1 && LevelIndex == 1)
				{
					PlayerPrefs.SetInt("HighestLevelAchieved", 2);
				}
				else if (PlayerPrefs.GetInt("HighestLevelAchieved") == 2 && LevelIndex == 2)
				{
					PlayerPrefs.SetInt("HighestLevelAchieved", 3);
				}
				else if (PlayerPrefs.GetInt("HighestLevelAchieved") == 3 && LevelIndex == 3)
				{
					PlayerPrefs.SetInt("HighestLevelAchieved", 4);
				}
				else if (PlayerPrefs.GetInt("HighestLevelAchieved") == 4 && LevelIndex == 4)
				{
					PlayerPrefs.SetInt("HighestLevelAchieved", 5);
				}
				else if (PlayerPrefs.GetInt("HighestLevelAchieved") == 5 && LevelIndex == 5)
				{
					PlayerPrefs.SetInt("HighestLevelAchieved", 6);
				}
				print(PlayerPrefs.GetInt("HighestLevelAchieved"));
				gameWin = false;
				// Build indexes below 6 load the next scene by index. Index 6 and above return to
				// MainMenu.
				int level = Application.loadedLevel;
				if (level < 6)
				{
					Application.LoadLevel(level + 1);
				}
				else
				{
					Application.LoadLevel("MainMenu");
				}
				// Restores normal time so the next scene is not left frozen.
				Time.timeScale = 1f;
			}
			if (GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, RestartStyle))
			{
				audio.PlayOneShot(clicksound);
				gameWin = false;
				Application.LoadLevel(Application.loadedLevel);
				Time.timeScale = 1f;
			}
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.5f, Screen.height * 0.2f, Screen.height * 0.2f), string.Empty, MenuStyle))
			{
				audio.PlayOneShot(clicksound);
				gameWin = false;
				Time.timeScale = 1f;
				Application.LoadLevel("MainMenu");
			}
		}
	}

	public virtual void Main()
	{
	}
}
