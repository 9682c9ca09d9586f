// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, a typed store kept in a file. Not the real engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine {
	// int, float and string values are kept apart: a Get of another type gives the default.
	// Save() writes FilePath; the store reads it on first use. Setting FilePath clears memory and
	// reads that file on next use (FrameDriver.Reset points it at a fresh temp file).
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		static bool loaded;
		static string file;

		public static string FilePath {
			get { return file ?? (file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json")); }
			set { file = value; store.Clear(); loaded = false; }
		}

		class Saved {
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static readonly JsonSerializerOptions json = new JsonSerializerOptions { NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };

		static Dictionary<string, object> Store {
			get {
				if (loaded) return store;
				loaded = true;
				if (!File.Exists(FilePath)) return store;
				try {
					Saved s = JsonSerializer.Deserialize<Saved>(File.ReadAllText(FilePath), json);
					foreach (KeyValuePair<string, int> p in s.ints) store[p.Key] = p.Value;
					foreach (KeyValuePair<string, float> p in s.floats) store[p.Key] = p.Value;
					foreach (KeyValuePair<string, string> p in s.strings) store[p.Key] = p.Value;
				} catch (Exception e) {
					Debug.LogWarning("PlayerPrefs: cannot read " + FilePath + ": " + e.Message);
				}
				return store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { object v; return Store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return Store.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return Store.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Store[key] = value; }
		public static void SetFloat(string key, float value) { Store[key] = value; }
		public static void SetString(string key, string value) { Store[key] = value ?? ""; }
		public static bool HasKey(string key) { return Store.ContainsKey(key); }
		public static void DeleteAll() { Store.Clear(); }

		public static void Save() {
			Saved s = new Saved();
			foreach (KeyValuePair<string, object> p in Store) {
				if (p.Value is int) s.ints[p.Key] = (int)p.Value;
				else if (p.Value is float) s.floats[p.Key] = (float)p.Value;
				else s.strings[p.Key] = (string)p.Value;
			}
			try {
				string dir = Path.GetDirectoryName(FilePath);
				if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
				File.WriteAllText(FilePath, JsonSerializer.Serialize(s, json));
			} catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
				Debug.LogError("PlayerPrefs: cannot write " + FilePath + ": " + e.Message);
			}
		}
	}
}
