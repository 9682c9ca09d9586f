// Stand-in for the PreviewLabs PlayerPrefs library: a typed key store kept in memory, written to its own file by Flush. Not the real library.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PreviewLabs {
	public static class PlayerPrefs {
		// Beside the engine stand-in's PlayerPrefs file; ResetForTests points it elsewhere.
		public static string FilePath { get; private set; } = Path.Combine(Environment.GetFolderPath(
			Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "TacticsRPG", "PreviewLabsPlayerPrefs.txt");

		// Each key holds one value of one type; a getter of another type sees the default.
		static Dictionary<string, object> store;

		static Dictionary<string, object> Store {
			get {
				if (store == null) {
					store = new Dictionary<string, object>();
					if (File.Exists(FilePath)) {
						// Lines that do not parse are skipped.
						foreach (string line in File.ReadAllLines(FilePath)) {
							string[] parts = line.Split('\t');
							if (parts.Length != 3) continue;
							string key = Uri.UnescapeDataString(parts[1]);
							string value = Uri.UnescapeDataString(parts[2]);
							int i;
							float f;
							if (parts[0] == "i" && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) store[key] = i;
							else if (parts[0] == "f" && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) store[key] = f;
							else if (parts[0] == "s") store[key] = value;
						}
					}
				}
				return store;
			}
		}

		/// Forgets the memory store and uses the given file from now on, as a new process would.
		public static void ResetForTests(string path) {
			FilePath = path;
			store = null;
		}

		public static int GetInt(string key) {
			object v;
			return Store.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static float GetFloat(string key) {
			object v;
			return Store.TryGetValue(key, out v) && v is float ? (float)v : 0f;
		}

		public static string GetString(string key) {
			object v;
			return Store.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void SetInt(string key, int value) { Store[key] = value; }

		public static void SetFloat(string key, float value) { Store[key] = value; }

		public static void SetString(string key, string value) { Store[key] = value ?? ""; }

		/// Writes the whole store to FilePath; nothing reaches the file before this.
		public static void Flush() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Store) {
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture)
					: Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(value));
			}
			string dir = Path.GetDirectoryName(FilePath);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
