// Stand-in for the rest of the Unity engine API (UnityEngine) that the game's scripts call: values, time,
// input that the host gives, the saves' folder, resources, and components that keep their state and
// render or play nothing.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
		public static Color red { get { return new Color (1, 0, 0); } }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)System.Math.PI / 180f;

		public static float Abs (float f) { return System.Math.Abs (f); }
		public static int Abs (int value) { return System.Math.Abs (value); }
		public static int Min (int a, int b) { return System.Math.Min (a, b); }
		public static int Max (int a, int b) { return System.Math.Max (a, b); }
		public static int Clamp (int value, int min, int max) { return System.Math.Clamp (value, min, max); }
		public static float Sin (float f) { return (float)System.Math.Sin (f); }

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * System.Math.Clamp (t, 0f, 1f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static void InitState (int seed)
		{
			random = new System.Random (seed);
		}

		/// <summary>An int from min, leaving out max.</summary>
		public static int Range (int min, int max)
		{
			return max > min ? random.Next (min, max) : min;
		}

		/// <summary>A float from min to max, both included.</summary>
		public static float Range (float min, float max)
		{
			return min + (max - min) * random.Next (0, 1 << 24) / ((1 << 24) - 1);
		}
	}

	public static class Time
	{
		/// <summary>The frame's time times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { Space, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>Reports, for one frame, the taps and key presses that the host gives it.</summary>
	public static class Input
	{
		static Touch[] touchList = new Touch[0];
		static bool mouseButtonUp;
		static List<KeyCode> keys = new List<KeyCode> ();

		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList; } }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return keys.Contains (key); }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseButtonUp; }

		/// <summary>A tap on the screen in the next frame: a touch ends and the mouse button goes up.</summary>
		public static void tap ()
		{
			touchList = new Touch[] { new Touch { phase = TouchPhase.Ended } };
			mouseButtonUp = true;
		}

		/// <summary>A key pressed in the next frame.</summary>
		public static void press (KeyCode key)
		{
			keys.Add (key);
		}

		internal static void clear ()
		{
			touchList = new Touch[0];
			mouseButtonUp = false;
			keys.Clear ();
		}
	}

	public static class Application
	{
		static string dataPath = System.Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH")
			?? Path.Combine (System.Environment.GetFolderPath (System.Environment.SpecialFolder.LocalApplicationData), "RealisticT20");

		/// <summary>The saves' folder: PERSISTENT_DATA_PATH, or one under the user's data; a run or a test may set it.</summary>
		public static string persistentDataPath {
			get { Directory.CreateDirectory (dataPath); return dataPath; }
			set { dataPath = value; }
		}

		/// <summary>Set by Quit: the host ends its run.</summary>
		public static bool quitRequested;

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			quitRequested = true;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}

		public static void LogException (System.Exception exception)
		{
			System.Console.WriteLine (exception);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset (string text)
		{
			this.text = text;
		}
	}

	public static class Resources
	{
		/// <summary>Reads a text asset from the Resources folder beside the built game; the path has no extension.</summary>
		public static T Load<T> (string path) where T : Object
		{
			string folder = Path.Combine (System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			if (!Directory.Exists (folder)) {
				return null;
			}
			string[] files = Directory.GetFiles (folder, Path.GetFileName (path) + ".*");
			return files.Length == 0 ? null : new TextAsset (File.ReadAllText (files [0])) as T;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) { integers [name] = value; }

		public int GetInteger (string name)
		{
			int value;
			integers.TryGetValue (name, out value);
			return value;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
	}

	public class LineRenderer : Component
	{
		Vector3[] positions = new Vector3[0];

		public int numPositions {
			get { return positions.Length; }
			set { System.Array.Resize (ref positions, value); }
		}

		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class Collision2D
	{
	}

	public class HideInInspector : System.Attribute
	{
	}

	public static class Social
	{
		public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser ();
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>The player's sign-in. There is no sign-in service here: it answers false.</summary>
	public class LocalUser
	{
		public void Authenticate (System.Action<bool> callback)
		{
			callback (false);
		}
	}
}
