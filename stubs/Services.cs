// Stand-in for the Unity engine's services: time, scenes, input, prefs, resources, audio, immediate GUI,
// screen and log. Nothing is rendered or played: the GUI keeps what a frame drew and audio writes a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, sinceLoad;
		internal static bool fixedStep;
		public static float timeScale = 1;

		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
		public static float deltaTime { get { return fixedStep ? 0.02f : timeScale / 60f; } }
		/// <summary>
		/// This is the same as deltaTime, with none of the smoothing over frames that Unity
		/// applies.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			Engine.Queue(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.Queue(Array.IndexOf(Engine.SceneNames, name));
		}

		public static void Quit()
		{
			Engine.Quitted = true;
			Engine.Write("quit");
		}

		public static void OpenURL(string url)
		{
			// Only writes a line, where Unity opens the address in the browser.
			Engine.Write("open " + url);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	/// <summary>Keys last one frame; a touch is held until released; a click is a touch for one frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static Vector2? click, touch;
		public static Vector3 acceleration { get; internal set; }

		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
		/// <summary>
		/// True only in the frame the key command came, as GetKeyDown is. In Unity, GetKey stays
		/// true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return GetKeyDown(key); }
		/// <summary>
		/// The button number is ignored: any touch or click counts for every button.
		/// </summary>
		public static bool GetMouseButton(int button) { return (touch ?? click).HasValue; }

		/// <summary>From the bottom left, as the engine gives it.</summary>
		public static Vector3 mousePosition
		{
			get
			{
				Vector2 p = touch ?? click ?? new Vector2();
				return new Vector3(p.x, Screen.height - p.y, 0);
			}
		}
	}

	/// <summary>Kept in a key=value text file: $PLAYERPREFS, or playerprefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
					if (line.Contains('='))
						prefs[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
			return prefs;
		}

		public static string GetString(string key)
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : "";
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			// Each change goes to the file at once, where Unity keeps it in memory until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
			Engine.Write("pref " + key + " = " + value);
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	/// <summary>Loads from the Resources folder beside the program: .png as a texture, .wav as a clip.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
				return new Texture2D { name = path };
			if (File.Exists(file + ".wav"))
				return new AudioClip { name = path };
			return null;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Engine.Write("audio " + (clip != null ? clip.name : "none") + (AudioListener.pause ? " (listener paused)" : ""));
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			// Only pixelInset is tested. Unity also places the texture on screen by its
			// transform's position.
			return pixelInset.Contains(screenPosition);
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public int fontSize;
	}

	public class GUISkin : Object
	{
	}

	/// <summary>Draws nothing: keeps each drawing of the frame on screen, and a button takes the frame's click.</summary>
	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		static void Draw(string what, Rect position)
		{
			if (what != null)
				Engine.Drawn.Add(new Drawing { What = what, Rect = OnScreen(position), Rotation = matrix.rotation });
		}

		static Rect OnScreen(Rect r)
		{
			return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw(image ? image.name : null, position);
		}

		public static void Label(Rect position, Texture image)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw(text != "" ? text : style.normal.background ? style.normal.background.name : null, position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Label(position, text, style);
			if (!Input.click.HasValue || !OnScreen(position).Contains(Input.click.Value))
				return false;
			Input.click = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			// The pivot is ignored and only the angles add up, unlike Unity, which turns the GUI
			// about the pivot point.
			GUI.matrix = new Matrix4x4 { rotation = GUI.matrix.rotation + angle };
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480, whatever the display, unlike Unity, which reports the real size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Write(message != null ? message.ToString() : "Null");
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	/// <summary>Reaches a Java class of a plug-in by its name; here the plug-ins are stand-ins in this assembly.</summary>
	public class AndroidJavaObject
	{
		readonly object instance;

		public AndroidJavaObject(string className, params object[] args)
		{
			instance = Activator.CreateInstance(Type.GetType(className, true), args);
		}

		public void Call(string methodName, params object[] args)
		{
			instance.GetType().GetMethod(methodName).Invoke(instance, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return (T)instance.GetType().GetMethod(methodName).Invoke(instance, args);
		}
	}
}
