using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	/// <summary>
	/// n is the 1-based achievement number. An achievement counts as done when "IsCompleted" reads
	/// "1".
	/// </summary>
	static bool Done(int n)
	{
		return ((Dictionary<string, object>)M_Common.contentAllAchivement()[n - 1])["IsCompleted"].ToString() == "1";
	}

	/// <summary>
	/// i is the 0-based index into the decrypted "Variable" list of counter dictionaries.
	/// </summary>
	static int Counter(int i, string name)
	{
		List<object> list = (List<object>)Json.Deserialize(Pref("Variable"));
		return int.Parse(((Dictionary<string, object>)list[i])[name].ToString());
	}

	// Rows show title, content, reward and state; a completed one pays once, a locked one nothing.
	[Fact]
	public void CompletedAchievementShowsInItsRowAndPaysItsGoldOnce()
	{
		ToMenu();
		M_Common.completeAchivement(4);
		string row = Play("click Achievement", "show 4/TitleAchi", "show 4/ContentAchi", "show 4/ButtonAchi/Prize");
		Assert.Contains("\"Constructor\"", row);
		Assert.Contains("\"Compose over 10 element towers\"", row);
		Assert.Contains("\"10G\"", row);
		Assert.Contains("sprite=RewardReady", Play("show 4/ButtonAchi"));
		Assert.Contains("sprite=RewardLocked", Play("show 1/ButtonAchi"));
		Assert.Contains("sprite=AvatarDone", Play("show 4/AvaAchi"));
		Assert.Contains("sprite=AvatarLocked", Play("show 1/AvaAchi"));
		// The locked row pays nothing and a second click on row 4 pays nothing, so 10 gold in all.
		Play("click 1/ButtonAchi", "click 4/ButtonAchi", "click 4/ButtonAchi");
		Assert.Equal("10", Text("TextGold"));
		Assert.Equal("10", Pref("GM"));
		// A reopened panel shows row 4 as received, and clicking it again still leaves GM at 10.
		Play("click BackAchievement", "wait 0.5", "click Achievement", "click 4/ButtonAchi");
		Assert.Contains("sprite=RewardReceived", Play("show 4/ButtonAchi"));
		Assert.Equal("10", Pref("GM"));
	}

	// The first kill and the first Volcano/Frozen/Thunder towers complete their achievements; the
	// counters are saved on leaving the game and go on in the next one (3 + 7 composed towers complete 4).
	[Fact]
	public void PlayCountsCompleteAchievementsAndCountersSurviveANewScene()
	{
		Start("GameScene2");
		Play("wait 5");
		Assert.False(Done(1));
		((Monster)Object.FindObjectOfType(typeof(Monster))).destroyMonster();
		Assert.True(Done(1));
		Play("drag CannonTower1 cell2:6", "drag CannonTower1 cell3:8", "drag CannonTower1 cell5:6");
		string[] gems = { "StoneRed cell2:6", "StoneBlue cell3:8", "StoneYellow cell5:6" };
		// i / 3 sends each gem to its tower three times, fully composing all three towers: 3
		// composed.
		for (int i = 0; i < 9; i++)
			Play("drag " + gems[i / 3]);
		// Three composed towers are short of the 10 that achievement 4 needs.
		Assert.Equal(new[] { false, true, true, true }, new[] { Done(4), Done(26), Done(27), Done(28) });
		Play("click btSetting", "click Menu");
		Assert.Equal("MenuScene", Engine.SceneName);
		Assert.Equal(3, Counter(2, "c_SetFullTower"));
		Assert.Equal(1, Counter(12, "c_FirstFrozenTower"));
		Play("load GameScene2");
		AchivementSystem counters = GameObject.Find("Achivement").GetComponent<AchivementSystem>();
		// The loaded scene carries on from the saved 3: six more make 9, and the seventh makes 10.
		for (int i = 0; i < 6; i++)
			counters.countSetFullTower();
		Assert.False(Done(4));
		counters.countSetFullTower();
		Assert.True(Done(4));
	}

	// The first win of map 1, "GML" still at its raw default "1", unlocks map 2; a win of map 2 then doesn't.
	[Fact]
	public void OnlyAWinOfTheHighestUnlockedMapUnlocksTheNext()
	{
		Start("GameScene2");
		Play("wait 1");
		GameObject win = Engine.FindAny("PanelWin");
		win.SetActive(true);
		win.GetComponent<PanelWinEndGame>().setShinyStar(2);
		Assert.Equal("2", Pref("GML"));
		PlayerPrefs.SetString("GML", "1");
		// Level 2 makes the next win count for map 2 while "GML" is back at "1".
		GameObject.Find("GetData").GetComponent<MainGameGetData>().level = 2;
		win.GetComponent<PanelWinEndGame>().setShinyStar(1);
		Assert.Equal("1", PlayerPrefs.GetString("GML"));
	}
}
