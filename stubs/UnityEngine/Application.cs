// Stand-in for Unity's Application (and the NetworkReachability enum): scene loading goes to Engine.LoadScene;
// OpenURL and Quit are recorded for the host and tests; the data folder comes from the MD_DATA_PATH setting;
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

		// Set by Quit().
		public static bool QuitRequested;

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

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("MD_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(AppContext.BaseDirectory, "data");
				path = Path.GetFullPath(path);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// A fresh start (Engine.Reset): nothing opened, no quit asked.
		internal static void ResetRun()
		{
			OpenedUrls.Clear();
			QuitRequested = false;
		}

		public static void Quit()
		{
			QuitRequested = true;
			PlayerPrefs.Flush();
			Console.WriteLine("Quit");
		}
	}
}
