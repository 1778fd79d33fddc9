using System.Linq;
using UnityEngine;
using Xunit;

// The battle in the game scene (map 1, one straight path on row 7): towers, effects, drops, buttons, end.
public class BattleTests : GameTest
{
	static void Game(string gold = "0")
	{
		// "Current" holds map/difficulty (map 1 at 1.2 here) and "GM" the gold; both are stored
		// encrypted.
		PlayerPrefs.SetString("Current", Encryption.Encrypt("1/1.2"));
		PlayerPrefs.SetString("GM", Encryption.Encrypt(gold));
		Start("GameScene2");
	}

	static Monster[] Live(bool dying = false)
	{
		// With dying set, monsters already at 0 health are included.
		return Object.FindObjectsOfType(typeof(Monster)).Cast<Monster>().Where(m => dying || m.currentHealth > 0).ToArray();
	}

	static T Get<T>(string name) where T : Component
	{
		return Engine.FindAny(name).GetComponent<T>();
	}

	// A tower at the far end leaves the incoming monsters alone; each of the ten element towers,
	// composed alone beside the path where they come in, finds the first one and hurts it.
	[Fact]
	public void EachComposedTowerKindDamagesAMonsterInRange()
	{
		Game();
		Play("wait 3", "drag CannonTower1 cell24:8", "wait 3");
		// Every monster must still be at full health.
		Assert.True(Live().All(m => m.currentHealth == m.health), "a tower at the far end fired");
		// The k-th recipe must make towerPrefab[k]; reordering either list breaks the match.
		string[] gems = { "RRR", "BBB", "YYY", "RYY", "BYY", "BBY", "RBB", "RRB", "RRY", "RBY" };
		for (int k = 0; k < 10; k++)
		{
			// A fresh game for each recipe, so towers from earlier recipes do not add damage.
			Game();
			Play("wait 3", "drag CannonTower1 cell1:6");
			foreach (char c in gems[k])
				Play("drag Stone" + (c == 'R' ? "Red" : c == 'B' ? "Blue" : "Yellow") + " cell1:6");
			string tower = Get<TowerCanonScript>("WoodTower").towerPrefab[k].name;
			Assert.True(Active(tower), tower);
			Play("wait 3");
			if (k == 0) // the Volcano's shell leaves as its target is gone: it falls on
			{
				GameObject shell = GameObject.Find(tower).GetComponentInChildren<TW_CanonTower>().bullets[0];
				shell.GetComponent<BLT_BulletCanon>().enemy = null;
				shell.SetActive(true);
				Play("wait 1");
			}
			// The hit may already have killed the monster (Live(true) keeps it) or only scored.
			Assert.True(Live(true).Any(m => m.currentHealth < m.health) || Text("textScore") != "0", tower);
		}
	}

	// What the bullets send: an ice hit slows, ice freezes until it breaks, fire burns, chaos spins.
	[Fact]
	public void IceFreezesFireBurnsAndChaosSpinsAMonsterThenItWalksOn()
	{
		Game();
		Play("wait 5");
		Monster m = Live()[0];
		Animator anim = m.GetComponent<Animator>();
		m.SendMessage("ApplyDam", "2/10");
		Assert.Equal(0.5f, m.speed, 3);
		m.SendMessage("EffectIce");
		float x = m.transform.position.x;
		Play("wait 1");
		Assert.False(m.isMove);
		Assert.Equal(0f, anim.speed);
		// The freeze holds through the first second: no walking, the animator stopped, the
		// position unchanged.
		Assert.Equal(x, m.transform.position.x);
		Play("wait 1.5");
		// By 2.5 s the ice has broken and the monster walks again.
		Assert.True(m.isMove && anim.speed == 1 && m.transform.position.x > x);

		float hp = m.currentHealth;
		m.SendMessage("EffectFire");
		Play("wait 2.5");
		// Fire takes at least 15 health within 2.5 s, and its effect is off by then.
		Assert.True(m.currentHealth <= hp - 15 && !m.fireEff.activeSelf);

		Vector3 at = m.transform.position;
		m.SendMessage("EffectChaos");
		Play("wait 0.5");
		Assert.False(m.isMove);
		// Chaos moves the monster while it is not walking.
		Assert.NotEqual(at, m.transform.position);
		Play("wait 1.5");
		Assert.True(m.isMove && !m.chaosEff.activeSelf);
	}

	// Dropped gold and gems wait for a tap, or fly to their counters at once when "PickUp" was bought;
	// a death scores and its white stone, the 16th, makes a tower.
	[Fact]
	public void MonsterDropsArePickedUpAndItsDeathScoresAndBuildsTowardATower()
	{
		Game();
		Play("wait 8");
		Monster m = Live()[0];
		ITM_DropMoney gold = m.goldDrop.GetComponent<ITM_DropMoney>();
		ITM_DropStoneSpecial gem = m.stoneDroppedSpecial.GetComponent<ITM_DropStoneSpecial>();
		int money = 0;
		foreach (bool pickUp in new[] { false, true })
		{
			if (pickUp)
				PlayerPrefs.SetString("PickUp", Encryption.Encrypt("true"));
			// Drops are random, so the test drops again until gold above 0 and a gem are both out;
			// the 200 cap keeps a seed without drops from looping forever.
			for (int i = 0; i < 200 && !(m.goldDrop.activeSelf && gold.gold > 0 && m.stoneDroppedSpecial.activeSelf); i++)
			{
				if (!m.goldDrop.activeSelf || gold.gold == 0)
					m.dropMoney();
				if (!m.stoneDroppedSpecial.activeSelf)
					m.dropStoneSpecial();
			}
			string gems = Text(gem.nameStone);
			Play("wait 1");
			if (!pickUp)
			{
				// Without PickUp the counters stay put until the drops are tapped.
				Assert.Equal(money + "", Text("TextMoneyMainGame"));
				Assert.Equal(gems, Text(gem.nameStone));
				Play("click GoldDrop", "click StoneSpecial", "wait 1");
			}
			// The gold adds up over both passes.
			money += gold.gold;
			Assert.Equal(money + "", Text("TextMoneyMainGame"));
			Assert.Equal(money + "", Pref("GM"));
			Assert.Equal(int.Parse(gems) + 1 + "", Text(gem.nameStone));
		}

		UI_WaitingTime waiting = Get<UI_WaitingTime>("Waiting");
		// Set to 15 so that the 0 asserted after the kill shows the death reset it.
		waiting.num = 15;
		m.SendMessage("ApplyDam", "1/1000");
		Play("wait 1.5");
		Assert.False(m.gameObject.activeSelf);
		Assert.Equal(m.score + "", Text("textScore"));
		// Three towers to place at the start plus the one made by the white stone gives 4.
		Assert.Equal("4", Text("CountTower"));
		Assert.Equal(0, waiting.num);
	}

	// A gem dropped on the path plays its weather there and hurts the monster under it; one gem fewer.
	[Fact]
	public void GemDroppedOnTheMapPlaysItsEffectAndHurtsTheMonsterThere()
	{
		Game();
		Play("wait 6");
		Monster m = Live()[0];
		// The column is derived from the monster's x, e.g. x = -2 gives round(9) + 1 = 10.
		int column = (int)System.Math.Round((m.transform.position.x + 8) * 1.5) + 1;
		Play("drag StoneRed cell" + column + ":7");
		Assert.True(Active("stone2Effect"));
		Play("wait 1");
		Assert.True(m.currentHealth < m.health);
		// Red starts at 3 gems, so one dropped leaves 2.
		Assert.Equal("2", Text("CountRedStone"));
	}

	// Speed, pause (back to the chosen speed), the three panels stop time until BackToGame; Restart, Menu.
	[Fact]
	public void InGameButtonsSetSpeedPauseOpenPanelsAndLoadScenes()
	{
		Game();
		Play("wait 1", "click btSpeed");
		Assert.Equal(1.5f, Time.timeScale);
		Play("click btPause");
		Assert.Equal(0f, Time.timeScale);
		Play("click btPause");
		// Un-pausing returns to the chosen 1.5, not to 1.
		Assert.Equal(1.5f, Time.timeScale);
		Play("click btSpeed");
		Assert.Equal(1f, Time.timeScale);
		foreach (string panel in new[] { "btSetting SettingGame BackToGame", "btGuide GuideGame BackToGame", "btShop ExtraShop BackToGameInShop" })
		{
			string[] p = panel.Split(' ');
			Play("click " + p[0]);
			// Each panel shows Shadow, hides UIController and stops time.
			Assert.True(Active(p[1]) && Active("Shadow") && !Active("UIController") && Time.timeScale == 0, p[1]);
			Play("click " + p[2]);
			Assert.True(!Active(p[1]) && !Active("Shadow") && Active("UIController") && Time.timeScale == 1, p[1]);
		}
		Play("key escape");
		Assert.True(Active("SettingGame") && Time.timeScale == 0);
		Play("key escape");
		Assert.True(!Active("SettingGame") && Time.timeScale == 1);
		// Restart reloads the scene and leaves time running at 1, although the settings panel had
		// stopped it.
		Assert.Contains("scene: GameScene2", Play("click btSetting", "click Restart", "wait 0.5"));
		Assert.Equal(1f, Time.timeScale);
		Play("wait 1", "click btSetting", "click Menu", "wait 0.5");
		Assert.Equal("MenuScene", Engine.SceneName);
	}

	// The extra shop sells a gem, a heart and tower progress for gold; without enough gold it only warns.
	[Fact]
	public void ExtraShopSellsForGoldAndRefusesWithoutEnough()
	{
		// 170 gold is exactly the sum of the three buys, leaving 0 for the fourth.
		Game("170");
		Play("wait 1", "click btShop", "click BuyRed", "click BuyHeart", "click BuyWhite");
		Assert.Equal("4", Text("CountRedStone"));
		// 10 hearts plus the one bought.
		Assert.Equal("11", Text("textHealth"));
		Assert.Equal("49", Get<UI_BuyExtraShop>("BuyWhite").valueText.text);
		Assert.Equal("0", Text("TextMoneyExtraShop"));
		Assert.False(Active("NotEnoughGold"));
		Play("click BuyYellow");
		Assert.True(Active("NotEnoughGold"));
		Assert.Equal("3", Text("CountYellowStone"));
		Play("click BackToGameInShop");
		Assert.Equal("0", Text("TextMoneyMainGame"));
		Assert.Equal("0", Pref("GM"));
	}

	// Every monster killed: won with three stars, the score kept, map 2 unlocked; Next opens the map scene.
	[Fact]
	public void KillingEveryMonsterWinsStarsKeepsScoreAndUnlocksNextMap()
	{
		Game();
		WinKilling("");
		Assert.False(Active("PanelLose"));
		Assert.Contains("\"Score\":" + Text("textScore") + ",\"Star\":3", Pref("NameMaps"));
		// Winning map 1 unlocks map 2.
		Assert.Equal("2", Pref("GML"));
		Play("click Next");
		Assert.Equal("MapScene", Engine.SceneName);
	}

	// The devils alone killed (the batmen get through): two stars; the better best score, the stars and the
	// unlocked maps stay.
	[Fact]
	public void LowerScoreWinGivesFewerStarsAndKeepsTheBest()
	{
		ToMenu();
		// A stored best of 80 with 3 stars and three maps unlocked, all of which a weaker win must
		// keep.
		M_Common.saveHighScore(1, 80, 3);
		PlayerPrefs.SetString("GML", Encryption.Encrypt("3"));
		Game();
		WinKilling("DEVIL", 2);
		// 63 is below the stored 80, so the 80 and its 3 stars stay, and GML is not lowered to 2.
		Assert.Equal("63", Text("textScore"));
		Assert.Contains("\"Score\":80,\"Star\":3", Pref("NameMaps"));
		Assert.Equal("3", Pref("GML"));
	}

	// Kills the monsters of that type (all when empty) as they come, calls each wave, until the level is won.
	static void WinKilling(string type, int stars = 3)
	{
		// Each pass either calls the next wave or waits 1 s; 150 passes bound the loop if the
		// level is never won.
		for (int i = 0; i < 150 && !Active("PanelWin"); i++)
		{
			foreach (Monster m in Live())
				if (m.name.Contains(type))
					m.SendMessage("ApplyDam", "1/1000");
			Play(Active("ButtonSpawn") ? "click ButtonSpawn" : "wait 1");
		}
		Assert.True(Active("PanelWin"));
		for (int i = 1; i <= 3; i++)
			Assert.Contains("sprite=Star" + (i <= stars ? "Shiny" : "Dark"), Play("show Star" + i));
	}

	// A monster through at 1 hp loses the level; Back and Replay leave it.
	[Fact]
	public void MonsterThroughAtLastHeartLosesAndEndButtonsLeave()
	{
		foreach (string end in new[] { "Back MenuScene", "Replay LoadingScene" })
		{
			Game();
			Play("wait 1");
			// At 1 hp the first monster through ends the level.
			Get<MainGameGetData>("GetData").hp = 1;
			Play("wait 40");
			Assert.Equal("0", Text("textHealth"));
			Assert.True(Active("PanelLose") && !Active("PanelWin"));
			Play("click " + end.Split(' ')[0]);
			Assert.Equal(end.Split(' ')[1], Engine.SceneName);
		}
	}
}
