// Stand-in for Unity's Debug: messages go to the player's log file, as a Unity player's do: the file named by
// the setting MD_LOG_FILE, else <Application.persistentDataPath>/player.log (appended; followed when it changes).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly object gate = new object();
		static string openPath;
		static StreamWriter writer;

		public static void Log(object message)
		{
			Write(null, Text(message));
		}

		public static void LogWarning(object message)
		{
			Write("Warning", Text(message));
		}

		public static void LogError(object message)
		{
			Write("Error", Text(message));
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}

		static string LogPath()
		{
			string path = Environment.GetEnvironmentVariable("MD_LOG_FILE");
			if (string.IsNullOrEmpty(path))
				path = Path.Combine(Application.persistentDataPath, "player.log");
			return path;
		}

		// One entry: "[Kind] text" (plain Log: the text alone), then a blank line, as in a player log.
		internal static void Write(string kind, string text)
		{
			lock (gate)
			{
				try
				{
					string path = LogPath();
					if (writer == null || path != openPath || !File.Exists(path))
					{
						if (writer != null)
							writer.Dispose();
						string dir = Path.GetDirectoryName(Path.GetFullPath(path));
						if (!string.IsNullOrEmpty(dir))
							Directory.CreateDirectory(dir);
						writer = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete));
						writer.AutoFlush = true;
						openPath = path;
					}
					// Unlike a Unity player log, no stack trace follows the message.
					writer.WriteLine(kind == null ? text : "[" + kind + "] " + text);
					writer.WriteLine();
				}
				catch (IOException)
				{
					writer = null;
					openPath = null;
				}
				catch (UnauthorizedAccessException)
				{
					writer = null;
					openPath = null;
				}
			}
		}
	}
}
