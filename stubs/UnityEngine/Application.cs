// Stand-in for the Unity engine (UnityEngine): Application, Screen, QualitySettings, SystemInfo, Resources. Not the real engine.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Application {
		// Set by Quit; the host ends its loop on it (FrameDriver.Run/RunFor stop too).
		public static bool quitRequested { get; internal set; }
		public static void Quit() { quitRequested = true; PlayerPrefs.Save(); }
		public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }
		/// <summary>
		/// A fixed name in this stub; Unity reads the product name from the Player Settings.
		/// </summary>
		public static string productName { get { return "TacticsRPG"; } }
		public static string persistentDataPath {
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), productName); }
		}
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		static readonly Resolution[] list = {
			new Resolution { width = 1280, height = 720 }, new Resolution { width = 1366, height = 768 },
			new Resolution { width = 1600, height = 900 }, new Resolution { width = 1920, height = 1080 } };
		public static Resolution[] resolutions { get { return (Resolution[])list.Clone(); } }
		public static Resolution currentResolution { get; private set; } = list[3];
		public static int width { get { return currentResolution.width; } }
		public static int height { get { return currentResolution.height; } }
		public static bool fullScreen { get; set; } = true;
		public static void SetResolution(int width, int height, bool fullscreen) {
			// Takes effect at once in this stub; Unity applies a resolution change only once the
			// current frame has finished.
			currentResolution = new Resolution { width = width, height = height };
			fullScreen = fullscreen;
		}
	}

	public static class QualitySettings {
		static readonly string[] levelNames = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		static int level = 3;
		public static string[] names { get { return (string[])levelNames.Clone(); } }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = Mathf.Clamp(index, 0, levelNames.Length - 1); }
	}

	public static class SystemInfo {
		// This machine's memory in MB.
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	// Load gives the asset registered under the path, else a blank placeholder of the asked type named
	// after the path (missing art); a GameObject placeholder is a prefab.
	public static partial class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { assets[path] = asset; }
		internal static void Clear() { assets.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type) {
			Object a;
			// A registered asset of another type falls through to a placeholder in this stub,
			// while Unity gives null when the path holds no asset of the asked type.
			if (assets.TryGetValue(path, out a) && a) {
				if (type.IsInstanceOfType(a)) return a;
			}
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type.IsAssignableFrom(typeof(GameObject))) a = FrameDriver.NewPrefab(name);
			else { a = (Object)Activator.CreateInstance(type, true); a.name = name; }
			if (!assets.ContainsKey(path)) assets[path] = a;
			return a;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}
}
