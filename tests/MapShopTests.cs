using UnityEngine;
using Xunit;

public class MapShopTests : GameTest
{
	// From the menu to map 1's ready panel, with that much gold; opens its shop.
	static void OpenShop(int gold)
	{
		ToMenu();
		PlayerPrefs.SetString("GM", Encryption.Encrypt(gold + ""));
		Play("click Start", "click Map1", "wait 1", "click Upgrade", "wait 1");
	}

	static float ReadyY()
	{
		return GameObject.Find("PanelReady").transform.position.y;
	}

	// A locked map leaves the panel away (its Start out of reach); an unlocked one slides it in with its data; Start stores the choice.
	[Fact]
	public void OnlyUnlockedMapsOpenTheReadyPanelAndStartStoresMapAndDifficulty()
	{
		ToMenu();
		PlayerPrefs.SetString("GML", Encryption.Encrypt("2"));
		// Only maps up to 2 are unlocked, so map 3 stays locked.
		M_Common.saveHighScore(2, 50, 2);
		Play("click Start", "click Map3", "wait 1");
		// y = 10 keeps the panel off screen, so its Start cannot be reached.
		Assert.Equal(10f, ReadyY());
		// Called directly because Play fails on any "error".
		Assert.Contains("error: Start is off screen", Host.Command("click Start"));
		Play("click Map2", "wait 1");
		Assert.Equal(0f, ReadyY());
		Assert.Equal("TRAIL FOREST", Text("NameMap"));
		Assert.Equal("50", Text("ScoreMap"));
		// Two stars: Star2 shiny, Star3 dark.
		Assert.Contains("sprite=StarShiny", Play("show Star2"));
		Assert.Contains("sprite=StarDark", Play("show Star3"));
		Play("click Normal", "click Start");
		// Normal stores difficulty 1.2.
		Assert.Equal("2/1.2", Pref("Current"));
		Assert.Equal("LoadingScene", Engine.SceneName);
	}

	// An upgrade spends gold and stores the level (encrypted); too little gold shows the notice and
	// changes nothing; the tower built in the next game deals the upgraded damage.
	[Fact]
	public void TowerUpgradeSpendsGoldStoresLevelAndRaisesDamageInPlay()
	{
		OpenShop(250);
		Assert.Equal("250", Text("TextMoney"));
		Play("click ShopChaosTower", "click UpgradePower");
		// One power level costs 100 here: 250 gives 150.
		Assert.Equal("150", Text("TextMoney"));
		Assert.Equal(1, M_Common.getDataValueTower("ChaosTower", "power"));
		// The stored prefs are encrypted, so the raw string does not hold the name.
		Assert.DoesNotContain("ChaosTower", PlayerPrefs.GetString("DataTower"));
		Play("click UpgradePower");
		// The second level costs more than the 150 left, so it is refused.
		Assert.True(Active("NotEnoughGold(Clone)"));
		Assert.Equal("150", Text("TextMoney"));
		Assert.Contains("\"ChaosTower\":{\"power\":1,", Pref("DataTower"));
		Play("click BackInPanelShop");
		Assert.Equal("150", Pref("GM"));
		Play("click Start", "wait 6", "drag CannonTower1 cell5:6", "drag StoneRed cell5:6", "drag StoneBlue cell5:6", "drag StoneYellow cell5:6");
		// After one power level the damage is 77 (70 x 1.1).
		Assert.Equal(70 * 1.1f, GameObject.Find("ChaosTower").GetComponent<TW_Effect>().fixDamage, 3);
	}

	// Health and stone levels are stored; pick-up is bought at its price, its gold stored at once, and
	// only once (a second buy shows its notice); the next game starts with one more heart and one more of each gem.
	[Fact]
	public void ExtraItemsAreStoredAndAppliedInTheNextGamePickUpBoughtOnce()
	{
		OpenShop(1200);
		Play("click Shophealth", "click UpgradeExtra", "click Shopstone", "click UpgradeExtra");
		Play("click PickUp", "click BuyPickUp", "click BuyPickUp");
		Assert.Equal("true", Pref("PickUp"));
		// Both upgrades and PickUp together cost 700 (1200 gives 500); the second BuyPickUp
		// charges nothing.
		Assert.Equal("500", Pref("GM"));
		Assert.True(Active("PickUpBought(Clone)"));
		Play("click BackInPanelShop");
		Assert.Equal("{\"health\":1,\"stone\":1,\"autopick\":0}", Pref("DataInformation"));
		Play("click Start", "wait 6");
		// 10 hearts and 3 gems, each plus the one level bought.
		Assert.Equal("11", Text("textHealth"));
		Assert.Equal("4", Text("CountBlueStone"));
	}

	// A paid answer adds the pack's gold; a click's own (unpaid) answer adds nothing.
	[Fact]
	public void GoldPackAddsGoldOnlyWhenPaid()
	{
		OpenShop(100);
		Play("click BuyGold");
		// A paid answer for "gold2" adds 2000: 100 gives 2100.
		UM_InAppPurchaseManager.CompleteForTest("gold2");
		Assert.Equal("2100", Pref("GM"));
		Play("click CloseGoldShop");
		Assert.Equal("2100", Text("TextMoney"));
		// Clicking "gold1" with no paid answer leaves the gold unchanged.
		Play("click BuyGold", "click gold1", "wait 1", "click CloseGoldShop");
		Assert.Equal("2100", Pref("GM"));
		Assert.Equal("2100", Text("TextMoney"));
	}
}
