using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// A new user's Start opens the tutorial and marks the user; after that Start opens the maps.
	[Fact]
	public void StartOpensTutorialForNewUserThenMaps()
	{
		// A new user has no "NU" value yet; the Start click itself stores "New User", so only this
		// first Start leads to the tutorial.
		ToMenu(newUser: true);
		Play("click Start");
		Assert.Equal("Tutorial2", Engine.SceneName);
		Assert.Equal("New User", Pref("NU"));
		// Skip returns to the menu, and the mark stored above now sends Start to the maps.
		Play("click btSkip", "click Start");
		Assert.Equal("MapScene", Engine.SceneName);
	}

	// Settings, achievements and help open over the shade, the side menu slides away, Back closes them.
	[Fact]
	public void MenuPanelsOpenAndClose()
	{
		ToMenu();
		foreach (string panel in new[] { "Settings", "Achievement", "Help" })
		{
			// The half-second wait lets the side menu finish sliding before its position is read.
			// It sits at x 11 while a panel is open and at 6.5 when closed, checked to 2 decimals.
			Play("click " + panel, "wait 0.5");
			Assert.True(Active("Back" + panel));
			Assert.True(Active("Shade"));
			Assert.Equal(11f, GameObject.Find("SideMenu").transform.position.x, 2);
			Play("click Back" + panel, "wait 0.5");
			Assert.False(Active("Back" + panel));
			Assert.False(Active("Shade"));
			Assert.Equal(6.5f, GameObject.Find("SideMenu").transform.position.x, 2);
		}
	}

	// The ticks store their settings, a reopened panel keeps the music off; the sound tick stops and plays it.
	[Fact]
	public void SettingsTicksStoreChoicesAndSwitchMusic()
	{
		ToMenu();
		Play("click Settings");
		AudioSource music = GameObject.Find("SoundBg").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// Only the Sound tick acts on the music. The three ticks also store different formats:
		// "false"/"true" for sound and vibrate, "On" for the grid.
		Play("click Sound", "click Vibrate", "click ShowGrid");
		Assert.False(music.isPlaying);
		Assert.Equal("false", PlayerPrefs.GetString("StatusSound"));
		Assert.Equal("false", PlayerPrefs.GetString("Vibrate"));
		Assert.Equal("On", PlayerPrefs.GetString("Grid"));
		// Reopening the panel must apply the stored sound setting and leave the music stopped.
		Play("click BackSettings", "wait 0.5", "click Settings");
		Assert.False(music.isPlaying);
		Play("click Sound");
		Assert.True(music.isPlaying);
		Assert.Equal("true", PlayerPrefs.GetString("StatusSound"));
	}

	// Escape opens and closes "Exit", Cancel closes it; Exit saves and ends the program by itself.
	[Fact]
	public void EscapeTogglesExitPanelAndExitSavesAndEndsProgram()
	{
		ToMenu();
		Play("key escape");
		Assert.True(Active("Exit"));
		Play("key escape");
		Assert.False(Active("Exit"));
		Play("key escape", "click BtCancel");
		Assert.False(Active("Exit"));
		// Exit ends the whole program, so it runs in a separate process and this test host
		// survives.
		Engine.Reset();

		var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"));
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		using (Process game = Process.Start(start))
		{
			// Seven seconds gives the child time to reach the menu before escape opens the Exit
			// panel.
			game.StandardInput.Write("wait 7\nkey escape\nclick BtExit\n");
			game.StandardInput.Flush();
			// The child gets at most 30 s. If it hasn't ended, it is killed so it can't outlive
			// the test.
			bool ended = game.WaitForExit(30000);
			if (!ended)
				game.Kill();
			Assert.True(ended);
		}
		// The save made by the child shows up in the stored values read here.
		Assert.Contains("c_KillMonster", Pref("Variable"));
	}

	// Over the map's shop: the exit panel hides the shop's tower picture; closing it shows it again.
	[Fact]
	public void ExitPanelOverShopHidesTowerPictureUntilClosed()
	{
		ToMenu();
		Play("click Start", "click Map1", "wait 1", "click Upgrade", "wait 1");
		Assert.True(Active("Tower"));
		Play("key escape");
		Assert.False(Active("Tower"));
		Play("click BtCancel");
		Assert.True(Active("Tower"));
		// The first escape opens Exit and the second closes it. The picture comes back just as
		// with Cancel.
		Play("key escape", "key escape");
		Assert.True(Active("Tower"));
		Assert.False(Active("Exit"));
	}

	// Rate opens the game's store page; Reset clears every stored value, the play counters too.
	[Fact]
	public void RateOpensStorePageAndResetClearsData()
	{
		// Counters are stored encrypted, so the value of 5 must go through Encryption.
		PlayerPrefs.SetString("Variable", Encryption.Encrypt("[{\"c_KillMonster\":5}]"));
		ToMenu();
		Play("click Rate");
		Assert.Equal("https://play.google.com/store/apps/details?id=com.torvafen.monsterdefends", Application.OpenedUrls[0]);
		Assert.NotEqual("", Pref("NameMaps"));
		Play("click Settings", "click Reset");
		// Raw stored values are checked, so a cleared key reads as empty.
		Assert.Equal("", PlayerPrefs.GetString("NameMaps"));
		Assert.Equal("", PlayerPrefs.GetString("NU"));
		Play("click BackSettings", "wait 0.5", "click Start");
		// After the reset, the next Start rebuilds the counters from zero, not from the 5 set
		// above.
		Assert.Contains("{\"c_KillMonster\":0}", Pref("Variable"));
	}

	// The guide's left and right choices open the tower and monster pages; the tutorial is reachable.
	[Fact]
	public void GuidePagesSwitch()
	{
		ToMenu();
		Play("click Help", "click LeftContent");
		Assert.True(Active("GuideTower"));
		Assert.False(Active("GuideMonster"));
		Play("click BackGuide", "click RightContent");
		Assert.False(Active("GuideTower"));
		Assert.True(Active("GuideMonster"));
		Play("click BackGuide", "click Tutorial");
		Assert.Equal("Tutorial2", Engine.SceneName);
	}

	// The tutorial places a tower, composes it and stops at the last step; Replay starts over (its third
	// step again gem by gem), Skip leaves.
	[Fact]
	public void TutorialRunsItsStepsReplaysAndEndsInMenu()
	{
		ToMenu(newUser: true);
		Play("click Start");
		Assert.True(Active("label0"));
		// The waits are timed to the tutorial's steps: a tower is placed within 11 s, and
		// composing is done 28 s later.
		Play("wait 11");
		Assert.Equal("1", Text("towerText"));
		Play("wait 28");
		Assert.Equal("3", Text("stoneText2"));
		Assert.True(Active("towerLight"));
		Assert.True(Active("btPlay"));
		// The last step pauses the game, and Replay must set the time scale back to 1.
		Assert.Equal(0f, Time.timeScale);
		Play("click btReplay");
		Assert.True(Active("label0"));
		Assert.False(Active("label4"));
		Assert.Equal(1f, Time.timeScale);
		// 29.5 s after Replay, the third step is still adding gems one by one, so label4 isn't
		// shown yet.
		Play("wait 29.5");
		Assert.Equal("2", Text("stoneText1"));
		Assert.False(Active("label4"));
		Play("click btSkip");
		Assert.Equal("MenuScene", Engine.SceneName);
	}
}
