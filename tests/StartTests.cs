using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	// The first run stores the 15 maps and 39 achievements, encrypted, once.
	[Fact]
	public void FirstRunStoresMapsAndAchievementsEncryptedOnce()
	{
		ToMenu();
		string stored = PlayerPrefs.GetString("NameMaps", string.Empty);
		// The stored text is encrypted, so the plain map name appears only after Pref decrypts it.
		Assert.DoesNotContain("VALLEY OF BEGIN", stored);
		Assert.Contains("VALLEY OF BEGIN", Pref("NameMaps"));
		Assert.DoesNotContain("First blood", PlayerPrefs.GetString("Achivements"));
		Assert.Equal(39, (MiniJSON.Json.Deserialize(Pref("Achivements")) as List<object>).Count);
		// The score must survive the trip to the maps and back, which shows the defaults are
		// written only once.
		M_Common.saveHighScore(1, 50, 2);
		Play("click Start", "click Back");
		Assert.Equal("MenuScene", Engine.SceneName);
		Assert.Contains("\"Score\":50", Pref("NameMaps"));
	}

	// Offline the menu comes at once; a server that doesn't answer is waited for 6 s.
	[Fact]
	public void StartGoesToMenuOfflineAtOnceAndAfterTheWaitWhenTheServerFails()
	{
		Start();
		Play("wait 0.1");
		Assert.Equal("MenuScene", Engine.SceneName);
		Assert.True(Directory.Exists(Path.Combine(DataPath, "App")));

		// The port is closed again at once, so the request fails and Preload waits out its 6 s.
		// The checks at 5.8 and 6.2 s bracket that wait.
		int port = PromoServer.Start(0);
		PromoServer.Stop();
		System.Environment.SetEnvironmentVariable("MD_PROMO_SERVER", "http://127.0.0.1:" + port);
		Start();
		Play("wait 5.8");
		Assert.Equal("Preload", Engine.SceneName);
		Play("wait 0.4");
		Assert.Equal("MenuScene", Engine.SceneName);
	}

	// Online, the promoted apps are read and their icons saved, then the menu comes before the 6 s wait.
	[Fact]
	public void StartOnlineReadsAppListAndSavesIcons()
	{
		// AppData is cleared so that the count of 2 comes from this run alone.
		StaticValue.AppData = new List<object>();
		PromoServer.Start(0);
		System.Environment.SetEnvironmentVariable("MD_PROMO_SERVER", PromoServer.Url);
		try
		{
			Start();
			// Five seconds is under the 6 s wait, so reaching the menu shows the list was read
			// first. The server is stopped even if Start throws.
			Play("wait 5");
		}
		finally
		{
			PromoServer.Stop();
		}
		Assert.Equal("MenuScene", Engine.SceneName);
		Assert.Equal(2, StaticValue.AppData.Count);
		Assert.True(File.Exists(Path.Combine(DataPath, "App", "[com.torvafen.gemmatch].png")));
		Assert.True(File.Exists(Path.Combine(DataPath, "App", "[com.torvafen.dragonrush].png")));
	}

	// Loading resets the per-level counters only, and opens the game after 5 s.
	[Fact]
	public void LoadingResetsLevelCountersAndOpensGameAfterFiveSeconds()
	{
		ToMenu();
		Play("click Start");
		// The first Start creates the counters; each one is set to 4 so any reset shows.
		var counters = (List<object>)MiniJSON.Json.Deserialize(Pref("Variable"));
		foreach (Dictionary<string, object> counter in counters)
			foreach (string key in new List<string>(counter.Keys))
				counter[key] = 4;
		PlayerPrefs.SetString("Variable", Encryption.Encrypt(MiniJSON.Json.Serialize(counters)));
		Start("LoadingScene");
		// At 4.9 s loading is still shown, and 0.2 s later the game scene has opened.
		Play("wait 4.9");
		Assert.Equal("LoadingScene", Engine.SceneName);
		var stored = (List<object>)MiniJSON.Json.Deserialize(Pref("Variable"));
		Assert.Equal(23, stored.Count);
		for (int i = 0; i < stored.Count; i++)
			foreach (object value in ((Dictionary<string, object>)stored[i]).Values)
				Assert.Equal(i == 1 || i == 6 || i == 7 || i == 9 ? "0" : "4", value.ToString());
		Play("wait 0.2");
		Assert.Equal("GameScene2", Engine.SceneName);
	}

	// The screen-fitting and test scripts do their work on the test scene's objects.
	[Fact]
	public void TestSceneScriptsFitTheScreenAndRun()
	{
		Start("TestScene");
		Play("wait 0.1");
		Monster monster = GameObject.Find("TestMonster").GetComponent<Monster>();
		// A quarter of the health should show as a 0.25 health bar.
		monster.health /= 4;
		Play("wait 1");
		// 32 px sprites (0.32 units) stretched over a 16.67 x 10 view of an 800 x 480 screen.
		Vector3 back = GameObject.Find("Background").transform.localScale;
		// 16.67 / 0.32 = 52.08 and 10 / 0.32 = 31.25.
		Assert.Equal(52.08f, back.x, 2);
		Assert.Equal(31.25f, back.y, 2);
		// Cells undoes the background's vertical stretch: 1 / 31.25.
		Assert.Equal(1 / 31.25f, GameObject.Find("Cells").transform.localScale.y, 4);
		Assert.Equal(0.6f, GameObject.Find("Square").transform.localScale.x, 3);
		Transform logo = GameObject.Find("Logo").transform;
		Assert.Equal(3.255f, logo.localScale.x, 3);
		Assert.Equal(3.333f, logo.localPosition.y, 3);
		Assert.Equal(1.111f, GameObject.Find("Squad").transform.localScale.x, 3);
		Assert.Equal(0.25f, GameObject.Find("HealthTest").transform.localScale.x, 3);
		Assert.InRange(GameObject.Find("Cloud").GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 0.005f, 0.006f);
		Assert.NotNull(GameObject.Find("AnimatedMonster").GetComponent<Animator>().runtimeAnimatorController);
		Assert.True(File.Exists(Path.Combine(DataPath, "Icon.png")));
		// The monster back from the pool as a stronger type: its health bar is full again.
		monster.gameObject.SetActive(false);
		// The health is raised while the monster is inactive, so enabling it again must refill the
		// bar to 1.
		monster.health = 300;
		monster.gameObject.SetActive(true);
		Play("wait 0.1");
		Assert.Equal(1f, GameObject.Find("HealthTest").transform.localScale.x, 3);
	}
}
