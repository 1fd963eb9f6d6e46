// Stand-in for the Unity engine, so the scripts run outside Unity: what the player feeds in
// (input, time, screen) and what it reads back (saved values, labels, scene loads).
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	// The player sets these for the frame it runs.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp;

		public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Screen {
		public static int width = 1080, height = 1920;
	}

	// Kept in memory for one run of the program.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int i ? i : 0;
		public static void SetInt(string key, int value) {
			values[key] = value;
		}
		public static void SetFloat(string key, float value) {
			values[key] = value;
		}
		public static void DeleteAll() {
			values.Clear();
		}
	}

	public class GUIStyle { }

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI {
		// The text of the last label drawn, for the player to show.
		public static string label;

		public static void Label(Rect position, string text, GUIStyle style) {
			label = text;
		}
	}

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel(int index) {
			SceneManager.requested = index;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The scene's live objects in the order they were made.
		public static readonly List<GameObject> objects = new List<GameObject>();
		// The build settings' scene names by index, and the index to load after the frame (-1: none).
		public static string[] names = { };
		public static int requested = -1;

		public static void LoadScene(string sceneName) {
			requested = System.Array.IndexOf(names, sceneName);
		}
	}
}
