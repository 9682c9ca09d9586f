// Stand-in for the Unity engine (UnityEngine): the player loop (FrameDriver, the stand-in's own), Time, Input and Debug. Not the real engine.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class FrameDriver {
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static bool stepping;

		public static event Action<string> SceneLoaded;
		public static readonly List<Exception> Errors = new List<Exception>();

		internal static void Report(Exception e) {
			Debug.LogException(e);
			Errors.Add(e);
		}

		// Destroys every object, clears assets, input, time, scene, PlayerPrefs (memory and a fresh temp
		// file), seeds Random with 0, clears quitRequested, Errors and the SceneLoaded handlers.
		public static void Reset() {
			foreach (GameObject go in GameObject.all.ToArray()) if (go.transform.parent == null) go.DestroyNow();
			GameObject.all.Clear();
			Object.pendingDestroy.Clear();
			coroutines.Clear();
			Resources.Clear();
			Input.Clear();
			Time.Reset();
			SceneManager.Reset();
			PlayerPrefs.FilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "playerprefs-" + Guid.NewGuid().ToString("N") + ".json");
			Random.InitState(0);
			Application.quitRequested = false;
			Screen.SetResolution(1920, 1080, true);
			QualitySettings.SetQualityLevel(3);
			SceneLoaded = null;
			Errors.Clear();
		}

		public static void Step(float deltaTime = 1f / 60f) {
			if (stepping) throw new InvalidOperationException("FrameDriver.Step called during a frame");
			stepping = true;
			try {
				string scene = SceneManager.ApplyPendingLoad();
				if (scene != null && SceneLoaded != null) SceneLoaded(scene);
				Time.Advance(deltaTime);
				Input.BeginFrame();
				foreach (MonoBehaviour mb in Live()) if (!mb.started && mb.enabled && mb.go.liveActive && !mb.destroyed) mb.RunStart();
				foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled && mb.go.liveActive && !mb.destroyed) mb.Call("Update");
				for (int i = 0; i < coroutines.Count; i++) if (coroutines[i].Ready()) coroutines[i].Advance();
				foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled && mb.go.liveActive && !mb.destroyed) mb.Call("LateUpdate");
				coroutines.RemoveAll(c => c.done);
				Object.FlushDestroyed();
				Input.EndFrame();
			} finally {
				stepping = false;
			}
		}
		static List<MonoBehaviour> Live() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all)
				if (go.liveActive) foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		// Run and RunFor stop early once Application.Quit was called.
		public static void Run(int frames, float deltaTime = 1f / 60f) {
			for (int i = 0; i < frames && !Application.quitRequested; i++) Step(deltaTime);
		}
		public static void RunFor(float seconds, float deltaTime = 1f / 60f) {
			double end = Time.unscaledNow + seconds;
			while (Time.unscaledNow < end - 1e-6 && !Application.quitRequested) Step(deltaTime);
		}

		public static void PressKey(KeyCode key) { Input.nextKeys.Add(key); }

		public static GameObject NewPrefab(string name) { return new GameObject(name, true); }
	}

	public static class Time {
		internal static double now, unscaledNow;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance(float dt) {
			frameCount++;
			unscaledDeltaTime = dt;
			// No cap is applied in this stub, so one long step passes straight into deltaTime;
			// Unity limits each frame's deltaTime by Time.maximumDeltaTime.
			deltaTime = dt * timeScale;
			now += deltaTime;
			unscaledNow += dt;
		}
		internal static void Reset() { now = unscaledNow = 0; deltaTime = unscaledDeltaTime = 0; timeScale = 1f; frameCount = 0; }
	}

	public enum KeyCode {
		Escape = 27, Space = 32
	}
	public struct Touch {
	}

	// Keys given by FrameDriver.PressKey hold during the next frame only; no touches come.
	public static class Input {
		internal static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static void BeginFrame() {
			keys.Clear(); keys.UnionWith(nextKeys); nextKeys.Clear();
		}
		internal static void EndFrame() {
			keys.Clear();
		}
		internal static void Clear() { nextKeys.Clear(); keys.Clear(); }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool anyKeyDown { get { return keys.Count > 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	public static class Debug {
		/// <summary>
		/// Writes only to the process console in this stub; Unity sends it to the player log and
		/// the Editor Console.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}
}
