// Stand-in for UnityEngine, not Unity itself: PlayerPrefs kept in a JSON file (its path is a host
// setting) and Resources read from the files under Resources/ beside the assemblies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {

	public static class PlayerPrefs {
		private class Store {
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		private static Store store = new Store();

		internal static void Load() {
			store = File.Exists(EngineHost.PrefsPath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(EngineHost.PrefsPath)) : new Store();
		}

		private static void Save() { File.WriteAllText(EngineHost.PrefsPath, JsonSerializer.Serialize(store)); }

		public static int GetInt(string key) { return store.Ints.GetValueOrDefault(key); }
		public static string GetString(string key) { return store.Strings.GetValueOrDefault(key, ""); }

		public static void SetInt(string key, int value) {
			store.Ints[key] = value;
			Save();
		}

		public static void SetString(string key, string value) {
			store.Strings[key] = value;
			Save();
		}

		public static void DeleteAll() {
			store = new Store();
			Save();
		}
	}

	public static class Resources {
		private static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		private static string FindFile(string path) {
			string folder = Path.Combine(Root, Path.GetDirectoryName(path));
			return Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
		}

		public static Object Load(string path) { return Load<TextAsset>(path); }

		/// <summary>A text file's text for a TextAsset; else an asset named after an existing file, null where none is.</summary>
		public static T Load<T>(string path) where T : Object {
			string file = FindFile(path);
			if (file == null) return null;
			T asset = (T)Activator.CreateInstance(typeof(T), true);
			asset.name = Path.GetFileNameWithoutExtension(file);
			if (asset is TextAsset text) text.text = File.ReadAllText(file);
			return asset;
		}

		/// <summary>A GameObject per placeholder prefab in the folder, in name order, with an Animator whose controller is named after the file.</summary>
		public static T[] LoadAll<T>(string path) where T : Object {
			string folder = Path.Combine(Root, path);
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
			return files.Select(f => {
				string name = Path.GetFileNameWithoutExtension(f);
				GameObject prefab = new GameObject(name, false);
				prefab.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { name = name };
				return (T)(Object)prefab;
			}).ToArray();
		}

		public static void UnloadUnusedAssets() { }
	}
}
