// Stand-in for Unity's Application (and the NetworkReachability enum): scene loading goes to Engine.LoadScene;
// OpenURL is recorded for the host and tests; the data folder comes from the MD_DATA_PATH setting;
// the network counts as reachable only when the cross-promotion server setting MD_PROMO_SERVER is given.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		// Every address given to OpenURL, in order (for the host and tests).
		public static List<string> OpenedUrls = new List<string>();

		public static void LoadLevel(string name)
		{
			Engine.LoadScene(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return new AsyncOperation(name);
		}

		public static string loadedLevelName
		{
			get { return Engine.SceneName; }
		}

		public static void OpenURL(string url)
		{
			OpenedUrls.Add(url);
			Console.WriteLine("OpenURL " + url);
		}

		public static NetworkReachability internetReachability
		{
			get
			{
				return string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MD_PROMO_SERVER"))
					? NetworkReachability.NotReachable
					: NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		// The folder is made once for each value of the setting (the scripts read it every frame).
		static string dataSetting, dataPath;

		public static string persistentDataPath
		{
			get
			{
				string setting = Environment.GetEnvironmentVariable("MD_DATA_PATH");
				if (dataPath != null && setting == dataSetting)
					return dataPath;
				string path = string.IsNullOrEmpty(setting) ? Path.Combine(AppContext.BaseDirectory, "data") : setting;
				path = Path.GetFullPath(path);
				Directory.CreateDirectory(path);
				dataSetting = setting;
				return dataPath = path;
			}
		}

		// A fresh start (Engine.Reset): nothing opened.
		internal static void ResetRun()
		{
			OpenedUrls.Clear();
		}
	}
}
