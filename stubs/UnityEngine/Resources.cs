// Stand-in for Unity's Resources: text files shipped under <AppContext.BaseDirectory>/Resources/<path>.txt
// come back as TextAssets; any other asset (prefabs, sprites, animator controllers...) is what the host
// registered for that path with Resources.Register; else null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, List<Object>> registered = new Dictionary<string, List<Object>>();
		static readonly Dictionary<string, TextAsset> texts = new Dictionary<string, TextAsset>();

		// The host puts an asset at a Resources path (one per type at a path; a new one replaces it).
		public static void Register(string path, Object asset)
		{
			if (asset == null)
				throw new ArgumentNullException("asset");
			path = Normalize(path);
			List<Object> list;
			if (!registered.TryGetValue(path, out list))
				registered[path] = list = new List<Object>();
			list.RemoveAll(o => o.GetType() == asset.GetType());
			list.Add(asset);
		}

		// Engine.Reset (a fresh start, for tests): forgets the registrations and the text assets read so far,
		// and resets the run state the other stand-ins keep in statics (recorded URLs, vibrations,
		// billing listeners, the PlayerPrefs cache).
		internal static void Clear()
		{
			registered.Clear();
			texts.Clear();
			Application.ResetRun();
			Handheld.VibrateCount = 0;
			UM_InAppPurchaseManager.ResetRun();
			PlayerPrefs.ResetRun();
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null)
				return null;
			if (systemTypeInstance == null)
				systemTypeInstance = typeof(Object);
			path = Normalize(path);

			List<Object> list;
			if (registered.TryGetValue(path, out list))
			{
				for (int i = list.Count - 1; i >= 0; i--)
				{
					Object asset = list[i];
					if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
						return asset;
				}
			}

			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
				return LoadText(path);
			return null;
		}

		static TextAsset LoadText(string path)
		{
			TextAsset cached;
			if (texts.TryGetValue(path, out cached))
				return cached;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar) + ".txt");
			if (!File.Exists(file))
				return null;
			var asset = new TextAsset(File.ReadAllBytes(file));
			asset.name = Path.GetFileName(path);
			texts[path] = asset;
			return asset;
		}

		static string Normalize(string path)
		{
			return path.Replace('\\', '/').Trim('/');
		}
	}
}
