using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	// Job 2: the first run stores the 15 maps and 39 achievements, encrypted, once.
	[Fact]
	public void FirstRunStoresMapsAndAchievementsEncryptedOnce()
	{
		ToMenu();
		string stored = PlayerPrefs.GetString("NameMaps", string.Empty);
		Assert.DoesNotContain("VALLEY OF BEGIN", stored);
		Assert.Contains("VALLEY OF BEGIN", Pref("NameMaps"));
		Assert.Equal(39, M_Common.contentAllAchivement().Count);
		M_Common.saveHighScore(1, 50, 2);
		Play("click Start", "click Back");
		Assert.Equal("MenuScene", Engine.SceneName);
		Assert.Contains("\"Score\":50", Pref("NameMaps"));
	}
}
