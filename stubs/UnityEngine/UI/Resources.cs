// Stand-in for UnityEngine.Resources (the Unity engine is not available here). Assets are text files under
// <output>/Resources: views `<path>.prefab` (read by ViewFile into templates) and atlases `<path>.atlas`.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.U2D;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>A view gives a template GameObject (not in the scene), an atlas a SpriteAtlas; both are
		/// loaded once per path. A missing file gives null.</summary>
		public static Object Load(string path, Type type)
		{
			if (string.IsNullOrEmpty(path)) return null;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab"))
				return Cached(path + ".prefab", () => ViewFile.Load(file + ".prefab"));
			if (type.IsAssignableFrom(typeof(SpriteAtlas)) && File.Exists(file + ".atlas"))
				return Cached(path + ".atlas", () => new SpriteAtlas(Path.GetFileName(path), ReadNames(file + ".atlas")));
			return null;
		}

		static Object Cached(string key, Func<Object> load)
		{
			if (s_Cache.TryGetValue(key, out Object o) && o != null) return o;
			return s_Cache[key] = load();
		}

		static IEnumerable<string> ReadNames(string file)
		{
			foreach (string line in File.ReadAllLines(file))
			{
				string n = line.Trim();
				if (n.Length > 0 && !n.StartsWith("#")) yield return n;
			}
		}
	}
}
