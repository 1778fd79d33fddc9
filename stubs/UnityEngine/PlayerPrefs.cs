// Stand-in for Unity's PlayerPrefs: string settings kept in <Application.persistentDataPath>/prefs.json,
// read lazily and read again when the data folder changes (each test points MD_DATA_PATH at a fresh one).
// Like Unity, changes reach the file on Save() (and when the application quits).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly object sync = new object();
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string loadedFrom;
		static bool dirty;
		static bool exitHooked;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "prefs.json"); }
		}

		// Reads the file of the current data folder when that folder isn't the one loaded.
		static void EnsureLoaded()
		{
			string file = FilePath;
			if (file == loadedFrom)
				return;
			values = new Dictionary<string, string>();
			dirty = false;
			loadedFrom = file;
			if (!exitHooked)
			{
				exitHooked = true;
				AppDomain.CurrentDomain.ProcessExit += delegate { Flush(); };
			}
			if (!File.Exists(file))
				return;
			try
			{
				var read = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
				if (read != null)
					values = read;
			}
			catch (Exception e)
			{
				Debug.LogWarning("PlayerPrefs: could not read " + file + ": " + e.Message);
			}
		}

		public static string GetString(string key)
		{
			return GetString(key, string.Empty);
		}

		public static string GetString(string key, string defaultValue)
		{
			lock (sync)
			{
				EnsureLoaded();
				string value;
				return values.TryGetValue(key, out value) ? value : defaultValue;
			}
		}

		public static void SetString(string key, string value)
		{
			lock (sync)
			{
				EnsureLoaded();
				values[key] = value ?? string.Empty;
				dirty = true;
			}
		}

		public static void DeleteAll()
		{
			lock (sync)
			{
				EnsureLoaded();
				values.Clear();
				dirty = true;
			}
		}

		public static void Save()
		{
			lock (sync)
			{
				EnsureLoaded();
				Write();
			}
		}

		// Unity writes the settings when the application quits.
		internal static void Flush()
		{
			lock (sync)
			{
				// (not into a data folder that has been removed meanwhile, e.g. a finished test's)
				if (loadedFrom != null && dirty && Directory.Exists(Path.GetDirectoryName(loadedFrom)))
					Write();
			}
		}

		// A fresh start (Engine.Reset), like quitting and starting the application again: unsaved changes are
		// written (as Unity does on quit), then the file is read again on the next access.
		internal static void ResetRun()
		{
			lock (sync)
			{
				Flush();
				loadedFrom = null;
				values = new Dictionary<string, string>();
			}
		}

		static void Write()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
			string tmp = loadedFrom + ".tmp";
			File.WriteAllText(tmp, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
			File.Move(tmp, loadedFrom, true);
			dirty = false;
		}
	}
}
