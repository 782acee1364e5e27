// Stands in for the Unity engine, which can't run here: the values, input, device, preferences
// and sound that the scripts in src/ call. The device is an Android phone; its sound is not played.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float sqrMagnitude {
			get { return x * x + y * y + z * z; }
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	// Game time in seconds and the length of the current step; the host sets both.
	public static class Time {
		public static float time;
		public static float deltaTime;
	}

	public enum KeyCode { Escape, A, S, D, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input {
		// The key held during the current step and the one held the step before, if any; the host sets both.
		internal static KeyCode? held, before;

		public static bool GetKey (KeyCode key) {
			return held == key;
		}

		public static bool GetKeyDown (KeyCode key) {
			return held == key && before != key;
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		internal static bool quit;

		public static void Quit () {
			Console.WriteLine ("Quit");
			quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Opens " + url);
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen {
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return values.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	// A blank placeholder for the missing music.
	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = clip != null;
		}
	}
}
