// Stand-in for UnityEngine.PlayerPrefs (the Unity engine is not available here).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // Kept in <persistentDataPath>/PlayerPrefs.json: read on first use, written by Save (and by the host's pause/quit).
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_store;
        static string s_path;

        static Store Data
        {
            get
            {
                if (s_store != null) return s_store;
                s_path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                s_store = File.Exists(s_path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(s_path)) ?? new Store() : new Store();
                return s_store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; }
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value ?? ""; }

        static void Remove(string key)
        {
            Data.ints.Remove(key);
            Data.strings.Remove(key);
        }

        public static void Save()
        {
            if (s_store == null) return;
            File.WriteAllText(s_path, JsonSerializer.Serialize(s_store));
        }

        // Forgets the cache (not written); the next use reads the file under the current persistentDataPath.
        internal static void ResetCache()
        {
            s_store = null;
            s_path = null;
        }
    }
}
