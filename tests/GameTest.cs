using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the example's host, with its own fresh data folder.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// A fresh folder per test, unique by Guid, so saved prefs and the log of one test never reach
	/// another.
	/// </summary>
	readonly string data = Path.Combine(Path.GetTempPath(), "md-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		// Set before any scene starts; seed 7 makes the Random stub repeat its draws, so random
		// drops and spawns come out the same on every run.
		Environment.SetEnvironmentVariable("MD_DATA_PATH", data);
		// Cleared so a value from the outer environment cannot apply.
		Environment.SetEnvironmentVariable("MD_PROMO_SERVER", null);
		Environment.SetEnvironmentVariable("MD_RANDOM_SEED", "7");
	}

	public void Dispose()
	{
		// Reset comes first, then the log is read, then the folder is deleted; the log assert is
		// last, so the folder goes even when the test fails on it.
		Engine.Reset();
		string log = Path.Combine(data, "player.log");
		string logged = File.Exists(log) ? File.ReadAllText(log) : string.Empty;
		// A file still held open leaves the folder behind rather than failing the test; only
		// IOException is ignored.
		try { Directory.Delete(data, true); } catch (IOException) { }
		// Any "[Exception]" logged during the test fails it, even when every assert passed.
		Assert.DoesNotContain("[Exception]", logged);
	}

	protected string DataPath { get { return data; } }

	// Starts at the first scene (or the one named) and plays the lines; returns all it printed.
	protected static string Start(string scene = "Preload")
	{
		return Host.Start(scene);
	}

	protected static string Play(params string[] lines)
	{
		string all = string.Empty;
		foreach (string line in lines)
			all += Host.Command(line);
		// Any answer containing "error" fails the test, so a test that expects an error calls
		// Host.Command directly.
		Assert.DoesNotContain("error", all);
		return all;
	}

	// From the first scene to the menu, as a player who has already seen the tutorial.
	protected static void ToMenu(bool newUser = false)
	{
		Start();
		if (!newUser)
			PlayerPrefs.SetString("NU", Encryption.Encrypt("New User"));
		Play("wait 7");
		Assert.Equal("MenuScene", Engine.SceneName);
	}

	protected static string Pref(string key)
	{
		string raw = PlayerPrefs.GetString(key, string.Empty);
		// An absent key gives an empty string, which is not decrypted.
		return raw.Length == 0 ? raw : Encryption.Decrypt(raw);
	}

	protected static string Text(string name)
	{
		GameObject go = Engine.FindAny(name);
		TextMesh mesh = go.GetComponent<TextMesh>();
		// TextMesh is tried first, then UI Text; a name with neither throws.
		return mesh != null ? mesh.text : go.GetComponent<UnityEngine.UI.Text>().text;
	}

	protected static bool Active(string name)
	{
		GameObject go = GameObject.Find(name);
		// A name that is not found counts as not active.
		return go != null && go.activeInHierarchy;
	}
}
