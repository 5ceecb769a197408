// A plain stand-in for the game engine's time, input, saved settings, application, sound and
// other small parts: only what the scripts and the host call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
		internal static float time;
	}

	/// <summary>
	/// Only the two keys the scripts use, where Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode { Escape, F9 }

	public static class Input {
		static HashSet<string> down = new HashSet<string>(), pressed = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyDown (KeyCode key) => GetKeyDown(key.ToString().ToLower());
		public static bool GetKeyDown (string name) => down.Contains(name);
		/// <summary>
		/// An axis never set gives 0 here, where Unity throws an ArgumentException for an axis name
		/// its input settings lack.
		/// </summary>
		public static float GetAxis (string name) => axes.GetValueOrDefault(name);
		// For the host: a key pressed now is down in the next frame; an axis keeps its value.
		public static void PressKey (string name) => pressed.Add(name);
		public static void SetAxis (string name, float value) => axes[name] = value;
		internal static void Next () {
			down = pressed;
			pressed = new HashSet<string>();
		}
		internal static void Reset () {
			down.Clear();
			pressed.Clear();
			axes.Clear();
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey (string key) => prefs.ContainsKey(key);
		public static int GetInt (string key) => prefs.GetValueOrDefault(key) is int i ? i : 0;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static string GetString (string key) => prefs.GetValueOrDefault(key) as string ?? "";
		public static void SetString (string key, string value) => prefs[key] = value;
		public static void Save () {}
		public static void DeleteAll () => prefs.Clear();
	}

	public class AsyncOperation {
		public bool isDone;
	}

	// Levels are recorded at the end of the frame; no scene is built, as none is written.
	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName = "", openedURL;
		public static bool quit;
		static readonly List<Action> loads = new List<Action>();
		public static void LoadLevel (int index) => loads.Add(() => Debug.Log("LoadLevel " + (loadedLevel = index)));
		public static void LoadLevel (string name) => loads.Add(() => Debug.Log("LoadLevel " + (loadedLevelName = name)));
		public static AsyncOperation LoadLevelAdditiveAsync (string name) {
			var operation = new AsyncOperation();
			loads.Add(() => {
				Debug.Log("LoadLevelAdditiveAsync " + (loadedLevelName = name));
				operation.isDone = true;
			});
			return operation;
		}
		internal static void Loaded () {
			loads.ForEach(load => load());
			loads.Clear();
		}
		public static void OpenURL (string url) => Debug.Log("OpenURL " + (openedURL = url));
		/// <summary>
		/// Only sets quit and logs, while Unity closes the running player.
		/// </summary>
		public static void Quit () {
			quit = true;
			Debug.Log("Quit");
		}
		// A blank placeholder picture.
		public static void CaptureScreenshot (string filename) => System.IO.File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
		internal static void Reset () {
			loads.Clear();
			loadedLevel = 0;
			loadedLevelName = "";
			openedURL = null;
			quit = false;
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public class HideInInspector : Attribute {}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		float level = 1;
		public float volume { get => level; set => level = Mathf.Clamp01(value); }
		public List<AudioClip> played = new List<AudioClip>();
		/// <summary>
		/// Adds the clip to played and makes no sound, unlike Unity, which plays it.
		/// </summary>
		public void PlayOneShot (AudioClip clip) => played.Add(clip);
	}

	public class ParticleSystem : Component {
		public Color startColor;
	}

	public class MeshRenderer : Component {
		public bool enabled = true;
	}

	public class Camera : Component {}
}
