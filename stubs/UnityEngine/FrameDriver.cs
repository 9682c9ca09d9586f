// Stand-in for the Unity engine (UnityEngine): the player loop (FrameDriver, the stand-in's own), Time, Input and Debug. Not the real engine.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class FrameDriver {
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool inCoroutines, inEndOfFrame;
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
				inCoroutines = true;
				for (int i = 0; i < coroutines.Count; i++) if (coroutines[i].Ready(false)) coroutines[i].Advance();
				inCoroutines = false;
				foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled && mb.go.liveActive && !mb.destroyed) mb.Call("LateUpdate");
				inEndOfFrame = true;
				for (int i = 0; i < coroutines.Count; i++) if (coroutines[i].Ready(true)) coroutines[i].Advance();
				inEndOfFrame = false;
				coroutines.RemoveAll(c => c.done);
				Object.FlushDestroyed();
				Input.EndFrame();
			} finally {
				stepping = inCoroutines = inEndOfFrame = false;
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
		public static void Touch(Vector2 position) { Input.nextTouches.Add(new Touch { fingerId = Input.nextTouches.Count, position = position, phase = TouchPhase.Began, tapCount = 1 }); }

		public static GameObject NewPrefab(string name) { return new GameObject(name, true); }
	}

	public static class Time {
		internal static double now, unscaledNow;
		public static float time { get { return (float)now; } }
		public static float unscaledTime { get { return (float)unscaledNow; } }
		public static float realtimeSinceStartup { get { return (float)unscaledNow; } }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;

		internal static void Advance(float dt) {
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			now += deltaTime;
			unscaledNow += dt;
		}
		internal static void Reset() { now = unscaledNow = 0; deltaTime = unscaledDeltaTime = 0; timeScale = 1f; frameCount = 0; }
	}

	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl,
		Mouse0 = 323, Mouse1, Mouse2
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	// Keys and touches given by FrameDriver.PressKey/Touch hold during the next frame only.
	public static class Input {
		internal static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static readonly List<Touch> nextTouches = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		static Touch[] frameTouches = new Touch[0];

		internal static void BeginFrame() {
			keys.Clear(); keys.UnionWith(nextKeys); nextKeys.Clear();
			frameTouches = nextTouches.ToArray(); nextTouches.Clear();
		}
		internal static void EndFrame() {
			lastKeys.Clear(); lastKeys.UnionWith(keys); keys.Clear();
			frameTouches = new Touch[0];
		}
		internal static void Clear() { nextKeys.Clear(); nextTouches.Clear(); keys.Clear(); lastKeys.Clear(); frameTouches = new Touch[0]; mousePosition = Vector3.zero; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return lastKeys.Contains(key) && !keys.Contains(key); }
		public static bool anyKey { get { return keys.Count > 0; } }
		public static bool anyKeyDown { get { return keys.Count > 0; } }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
	}

	public class Logger { public bool logEnabled = true; }
	public static class Debug {
		public static readonly Logger unityLogger = new Logger();   // unityLogger.logEnabled = false silences the log
		public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { if (unityLogger.logEnabled) Console.Error.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { if (unityLogger.logEnabled) Console.Error.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { if (unityLogger.logEnabled) Console.Error.WriteLine("Exception: " + exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
	}
}
