// The scenes the scripts load, built from the game's own components: only the objects the scripts look up
// (by name, tag or type) or are wired to, with the fields and On Click () calls a scene file would hold.
// Templates of panels the scripts copy with Instantiate sit switched off under "Templates".
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code. Build picks a builder by scene name, and each builder creates its
/// objects, adds the game's components and fills their fields. Clicks are wired through B.OnClick,
/// which takes a target object and a "Type.Method" string. The helpers build on one another: Ui
/// adds a RectTransform to a B.Go object, Btn and Txt add an Image with a Button or a Text on top
/// of Ui, and Tap and Text3D make in-world objects instead. Menu and Map share MenuBase, which
/// returns "Bg" and hands out the "Templates" holder and "Shade" through out parameters; the panel
/// builders parent their panels under that holder and return them so the caller can store them in
/// component fields. Each builder creates an object before any field that points to it is assigned,
/// so the Map scene builds the shop before the upgrade button that stores it, and the Game scene
/// builds the map last.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The scene to start with; its value matches the "Preload" case in Build, so that builder runs
	/// for it.
	/// </summary>
	public const string First = "Preload";

	/// <summary>
	/// Runs the builder whose case matches the name exactly, case and "2" suffixes included; an
	/// unknown name only logs an error and creates nothing.
	/// </summary>
	public static void Build(string name)
	{
		switch (name)
		{
			case "Preload": Preload(); break;
			case "MenuScene": Menu(); break;
			case "MapScene": Map(); break;
			case "LoadingScene": Loading(); break;
			case "GameScene2": Game(); break;
			case "Tutorial2": Tutorial(); break;
			case "TestScene": Test(); break;
			default: Debug.LogError("No scene named " + name); break;
		}
	}

	// ---- small builders ----

	static GameObject Ui(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = B.Go(name, parent, x, y, 0);
		// Btn and Txt both start from Ui, so every Image, Button and Text they add sits on an
		// object that already carries a RectTransform.
		go.AddComponent<RectTransform>();
		return go;
	}

	static GameObject Btn(string name, GameObject parent, float x, float y, string sprite = null)
	{
		GameObject go = Ui(name, parent, x, y);
		// With no sprite given, the sprite is looked up by the button's own name, so Btn("Start",
		// ...) asks B.Sprite for "Start".
		go.AddComponent<Image>().sprite = B.Sprite(sprite ?? name);
		go.AddComponent<Button>();
		return go;
	}

	static Text Txt(string name, GameObject parent, float x, float y, string text = "")
	{
		// The default text is an empty string, so the label shows nothing until a script writes to
		// it.
		Text t = Ui(name, parent, x, y).AddComponent<Text>();
		t.text = text;
		return t;
	}

	// A sprite with a collider that takes the mouse (the game's in-world buttons).
	static GameObject Tap(string name, GameObject parent, float x, float y, string sprite = null, float size = 0.6f)
	{
		GameObject go = B.Go(name, parent, x, y, 0);
		// As in Btn, a null sprite falls back to the object's name.
		B.Sr(go, sprite ?? name);
		// Both sides get the same value, so the default size gives a 0.6 by 0.6 box.
		B.Box(go, size, size);
		return go;
	}

	static GameObject Text3D(string name, GameObject parent, float x, float y, string text)
	{
		GameObject go = B.Go(name, parent, x, y, 0);
		B.Mesh(go, text);
		return go;
	}

	static void Camera()
	{
		// At z -10 the camera sits in front of everything built here, whose z runs from 1 for
		// backgrounds down to -7 for the end panels.
		GameObject cam = B.Go("Main Camera", null, 0, 0, -10);
		// The tag makes this the camera that Camera.main returns.
		cam.tag = "MainCamera";
		// A size of 5 gives a view 10 units tall, y -5 to 5, which covers the ±4.5 rows used for
		// the in-game UI.
		cam.AddComponent<Camera>().orthographicSize = 5;
	}

	static GameObject Sound()
	{
		GameObject sound = B.Go("Sound");
		sound.AddComponent<AudioSource>();
		SoundGame s = sound.AddComponent<SoundGame>();
		// Twenty empty slots; no clip is put into them here.
		s.sounds = new AudioClip[20];
		return sound;
	}

	static GameObject Music()
	{
		GameObject bg = B.Go("SoundBg");
		bg.AddComponent<AudioSource>();
		bg.AddComponent<SoundBGController>().volumn = 1;
		return bg;
	}

	// The exit panel Escape copies into "Bg" (as "Exit").
	static GameObject ExitPanel(GameObject templates)
	{
		// The panel is parented under the templates holder, and both of its buttons call methods
		// of the UI_PanelExit on the panel itself.
		GameObject panel = Ui("PanelExit", templates);
		panel.AddComponent<UI_PanelExit>();
		B.OnClick(Btn("BtExit", panel, -1, -1), panel, "UI_PanelExit.Exit");
		B.OnClick(Btn("BtCancel", panel, 1, -1), panel, "UI_PanelExit.Cancel");
		return panel;
	}

	// The sound / vibrate / grid ticks of a settings panel.
	static void Ticks(GameObject panel)
	{
		// One pass per name, stacked downward at y 1.5, 0.5 and -0.5.
		string[] names = { "Sound", "Vibrate", "ShowGrid" };
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Btn(names[i], panel, 0, 1.5f - i);
			// The tick mark is a child 0.5 to the right of its button, and the button's Tick
			// component keeps a reference to it.
			GameObject tick = Ui("Tick", b, 0.5f, 0);
			tick.AddComponent<Image>().sprite = B.Sprite("Tick");
			tick.AddComponent<M_Tick>();
			b.AddComponent<Tick>().tick = tick;
			// Each button gets a 0.2-second "press" clip, built with false as its third argument.
			B.Anim(b, B.Ctrl("press", B.Clip("press", 0.2f, false)));
			b.AddComponent<UI_ButtonClick>();
		}
	}

	// ---- the first scene: cross-promotion check, then the menu ----

	static void Preload()
	{
		Camera();
		// Both preload components share this single object.
		GameObject check = B.Go("CheckApplication");
		check.AddComponent<CheckApplication>();
		check.AddComponent<Preloading>();
	}

	// What the menu and the map screen share: camera, sounds, achievements, banner, the UI's "Bg" with its "Shade".
	static GameObject MenuBase(out GameObject templates, out GameObject shade)
	{
		// Menu and Map both run these steps, so each of those scenes gets its own camera, sound,
		// music, achievement system and banner.
		Camera();
		Sound();
		Music();
		B.Go("Achivement_System").AddComponent<AchivementSystem>();
		B.Go("Banner").AddComponent<UI_AdmobBannerController>();
		// The holder has no parent; every panel template built later is parented under it.
		templates = B.Off(B.Go("Templates"));
		GameObject bg = Ui("Bg", null);
		// "Shade" is a child of "Bg" and goes out as the second out parameter, so callers can hand
		// it to components as their shadow.
		shade = B.Off(Ui("Shade", bg));
		shade.AddComponent<Image>().sprite = B.Sprite("Shade");
		return bg;
	}

	// ---- main menu ----

	static void Menu()
	{
		GameObject templates, shade;
		GameObject bg = MenuBase(out templates, out shade);
		// The name and achievement data object is made only for the menu scene, not for the map
		// scene.
		B.Go("Data").AddComponent<DataNameMapAndAchivement>();
		GameObject menuController = B.Go("MenuController");
		MNG_MenuController controller = menuController.AddComponent<MNG_MenuController>();
		// The menu component sits on "Bg" and keeps the shade and all four panel templates, which
		// are built next under the templates holder.
		UI_ButtonInMenu menu = bg.AddComponent<UI_ButtonInMenu>();
		menu.shadow = shade;
		menu.panelExit = ExitPanel(templates);
		menu.settingPanel = SettingsPanel(templates, menuController);
		menu.achievmentPanel = AchievementPanel(templates, menuController);
		menu.helpPanel = HelpPanel(templates, menuController);

		// The click target is "Bg", where the UI_ButtonInMenu holding the panels lives.
		B.OnClick(Btn("Start", bg, 0, -1), bg, "UI_ButtonInMenu.clickStartMenu");
		// The side menu slides out of the way while a panel is open.
		GameObject side = Ui("SideMenu", bg, 6.5f, 0);
		MNG_ShowHideItem slide = side.AddComponent<MNG_ShowHideItem>();
		slide.showObj = Ui("SideMenuShown", bg, 6.5f, 0);
		slide.hideObj = Ui("SideMenuHidden", bg, 11f, 0);
		// The controller's menu list holds only the side menu.
		controller.menu = new[] { side };
		GameObject settings = Btn("Settings", side, 0, 1.5f);
		// Each side button makes two calls: first the menu component opens its panel, then the
		// controller's HideController runs.
		B.OnClick(settings, bg, "UI_ButtonInMenu.clickSettings", menuController, "MNG_MenuController.HideController");
		GameObject achievement = Btn("Achievement", side, 0, 0.5f);
		B.OnClick(achievement, bg, "UI_ButtonInMenu.clickAchievements", menuController, "MNG_MenuController.HideController");
		GameObject highScore = Btn("HighScore", side, 0, -0.5f);
		// HighScore calls the same clickAchievements as Achievement, and both buttons are stored
		// on the menu component just below.
		B.OnClick(highScore, bg, "UI_ButtonInMenu.clickAchievements", menuController, "MNG_MenuController.HideController");
		GameObject help = Btn("Help", side, 0, -1.5f);
		B.OnClick(help, bg, "UI_ButtonInMenu.clickHelp", menuController, "MNG_MenuController.HideController");
		menu.btAchi = achievement;
		menu.btHiScore = highScore;
		// Placed at the bottom left with no parent, outside "Bg".
		Tap("Rate", null, -6.5f, -4f).AddComponent<RateScript>().package = "com.torvafen.monsterdefends";
	}

	// A panel's Back: closes it (UI_ButtonInMenu.clickBackOnPanel destroys its parent) and brings the menu back.
	// Its UI_ButtonInMenu is there for that call only (the one on "Bg" answers Escape).
	static void BackOnPanel(string name, GameObject panel, GameObject menuController)
	{
		// Every Back sits at the top left (-5, 3.5) with the "Back" sprite, whatever name it is
		// given.
		GameObject back = Btn(name, panel, -5, 3.5f, "Back");
		back.AddComponent<UI_ButtonInMenu>().enabled = false;
		// The first call targets the button's own component, the second the menu controller.
		B.OnClick(back, back, "UI_ButtonInMenu.clickBackOnPanel", menuController, "MNG_MenuController.ShowController");
	}

	static GameObject SettingsPanel(GameObject templates, GameObject menuController)
	{
		GameObject panel = Ui("Settings", templates);
		Ticks(panel);
		// Reset: switches on the object whose ResetData clears every stored value.
		GameObject reset = B.Off(B.Go("ResetData", panel));
		reset.AddComponent<ResetData>();
		// The Reset button's click target is that object rather than a component, using the
		// "GameObject.SetActive:true" form.
		B.OnClick(Btn("Reset", panel, 0, -2), reset, "GameObject.SetActive:true");
		BackOnPanel("BackSettings", panel, menuController);
		return panel;
	}

	static GameObject AchievementPanel(GameObject templates, GameObject menuController)
	{
		GameObject panel = Ui("Achievement", templates);
		// Starts at "0"; the MoneyInAchivement added to the same object is what fills it.
		Text gold = Txt("TextGold", panel, 4, 3.5f, "0");
		gold.gameObject.AddComponent<MoneyInAchivement>();

		GameObject achiList = Ui("AchiList", panel);
		List<GameObject> rows = new List<GameObject>();
		// 39 rows at y = 3 - 0.15 i, so row 1 sits at 2.85 and row 39 at -2.85; each row is named
		// by its number.
		for (int i = 1; i <= 39; i++)
		{
			GameObject row = Ui(i + "", achiList, 0, 3 - 0.15f * i);
			Txt("TitleAchi", row, -3, 0);
			Txt("ContentAchi", row, 0, 0);
			// The button starts with the same "RewardLocked" sprite that is stored as
			// notCompleted.
			GameObject button = Btn("ButtonAchi", row, 3, 0, "RewardLocked");
			Txt("Prize", button, 0, 0);
			UI_ButtonReward reward = button.AddComponent<UI_ButtonReward>();
			reward.notCompleted = B.Sprite("RewardLocked");
			reward.isCompletedAndNotReward = B.Sprite("RewardReady");
			reward.isReceived = B.Sprite("RewardReceived");
			GameObject ava = Ui("AvaAchi", row, -4, 0);
			ava.AddComponent<Image>();
			UI_AvaReward avatar = ava.AddComponent<UI_AvaReward>();
			avatar.notCompleted = B.Sprite("AvatarLocked");
			avatar.isCompletedAndNotReward = B.Sprite("AvatarDone");
			rows.Add(row);
		}
		// LevelList goes through B.Off while AchiList does not, which matches isSelect being true
		// for the first tab only.
		GameObject levelList = B.Off(Ui("LevelList", panel));
		List<GameObject> maps = new List<GameObject>();
		for (int i = 1; i <= 15; i++)
		{
			// 15 rows at y = 3 - 0.4 i, from 2.6 for Level1 down to -3 for Level15.
			GameObject row = Ui("Level" + i, levelList, 0, 3 - 0.4f * i);
			Txt("Name", row, -2, 0);
			Txt("Score", row, 2, 0);
			maps.Add(row);
		}
		// The two tabs: the achievements and the best score of each map.
		GameObject tabAchi = Btn("Achievements", panel, -2, 4, "TabSelected");
		// The first tab starts with the selected sprite and the second with the plain one,
		// matching press, simple and isSelect below.
		GameObject tabLevels = Btn("HighScores", panel, 2, 4, "Tab");
		GameObject[] tabs = { tabAchi, tabLevels };
		GameObject[] lists = { achiList, levelList };
		for (int i = 0; i < 2; i++)
		{
			M_BtInAchievement tab = tabs[i].AddComponent<M_BtInAchievement>();
			// Both tabs share one array, so each tab's component can reach the other tab.
			tab.objs = tabs;
			tab.isSelect = i == 0;
			tab.simple = B.Sprite("Tab");
			tab.press = B.Sprite("TabSelected");
			// Each tab shows the list at its own index: the achievements tab shows AchiList, the
			// high-scores tab shows LevelList.
			tab.panel = lists[i];
			UI_ButtonInAchivement fill = tabs[i].AddComponent<UI_ButtonInAchivement>();
			// Both tabs get the same row lists, the 39 achievement rows and the 15 map rows.
			fill.dataAchi = rows;
			fill.dataMap = maps;
		}
		BackOnPanel("BackAchievement", panel, menuController);
		return panel;
	}

	static GameObject HelpPanel(GameObject templates, GameObject menuController)
	{
		GameObject panel = Ui("Help", templates);
		UI_GuideController guide = panel.AddComponent<UI_GuideController>();
		GameObject content = Ui("ContentGuide", panel);
		// Both guide pages are children of the panel and go through B.Off.
		GameObject guideMonster = B.Off(Ui("GuideMonster", panel));
		GameObject guideTower = B.Off(Ui("GuideTower", panel));
		foreach (GameObject page in new[] { guideMonster, guideTower })
		{
			GameObject back = Btn("BackGuide", page, -5, 3.5f, "Back");
			// Each page gets its own Back, whose component keeps the page it belongs to.
			back.AddComponent<UI_ButtonBackInNotification>().notification = page;
			B.OnClick(back, back, "UI_ButtonBackInNotification.Back");
		}
		guide.guideContents = new[] { guideMonster, guideTower };
		foreach (string side in new[] { "LeftContent", "RightContent" })
		{
			// The left chooser sits at x -2 and the right one at x 2, and both hold the same two
			// pages.
			ChooseContentGuide choose = Btn(side, content, side == "LeftContent" ? -2 : 2, 0).AddComponent<ChooseContentGuide>();
			choose.guideMonster = guideMonster;
			choose.guideTower = guideTower;
		}
		B.OnClick(Btn("Tutorial", panel, 0, -3), panel, "UI_GuideController.GoToTutorial");
		BackOnPanel("BackHelp", panel, menuController);
		return panel;
	}

	// ---- choose a map and its difficulty; the shop ----

	static void Map()
	{
		GameObject templates, shade;
		GameObject bg = MenuBase(out templates, out shade);
		// Here the menu component gets only the exit panel; the map scene sets none of its other
		// panel fields.
		UI_ButtonInMenu menu = bg.AddComponent<UI_ButtonInMenu>();
		menu.panelExit = ExitPanel(templates);
		B.OnClick(Btn("Back", bg, -7, 4, "Back"), bg, "UI_ButtonInMenu.clickBackScene");

		for (int i = 1; i <= 15; i++)
		{
			// Five per row: x = -6 + ((i - 1) % 5) * 3 and y = 2.5 - ((i - 1) / 5) * 2.5 with
			// integer division, so Map7 lands at (-3, 0) and Map15 at (6, -2.5).
			GameObject b = Btn("Map" + i, bg, -6 + ((i - 1) % 5) * 3, 2.5f - ((i - 1) / 5) * 2.5f, "MapLocked");
			B.Sr(B.Go("flag", b), "Flag");
			UI_ButtonChooseMap choose = b.AddComponent<UI_ButtonChooseMap>();
			choose.level = i;
			choose.unlocked = B.Sprite("MapCurrent");
			choose.over = B.Sprite("MapDone");
			// GetChild(0) finds the "flag" made just above, which holds only while it is the first
			// child created under the button.
			choose.flag = b.transform.GetChild(0).gameObject;
		}

		// The shop is built first so that the Upgrade button below can store it.
		GameObject shop = ShopPanel(templates, shade);
		// The panel starts at y 10, the hidden marker's position and above the camera's view,
		// which ends at y 5.
		GameObject ready = Ui("PanelReady", bg, 0, 10);
		UI_PanelAppear appear = ready.AddComponent<UI_PanelAppear>();
		appear.showObj = Ui("PanelReadyShown", bg, 0, 0);
		appear.hideObj = Ui("PanelReadyHidden", bg, 0, 10);
		UI_SetDataForPanelReady data = ready.AddComponent<UI_SetDataForPanelReady>();
		ReadyTexts(ready, data);
		GameObject[] levels = new GameObject[3];
		string[] names = { "Easy", "Normal", "Hard" };
		for (int i = 0; i < 3; i++)
			levels[i] = Btn(names[i], ready, -2 + 2 * i, -1, "Difficulty");
		// A second loop, because each button's objs must already hold all three buttons.
		for (int i = 0; i < 3; i++)
		{
			M_BtInAchievement d = levels[i].AddComponent<M_BtInAchievement>();
			d.objs = levels;
			d.isSelect = i == 0;
			d.simple = B.Sprite("Difficulty");
			d.press = B.Sprite("DifficultySelected");
		}
		Btn("BackInPanelReady", ready, -3, 2, "Back").AddComponent<UI_ButtonInMap>();
		// Start keeps the difficulty buttons; the Back above and the Upgrade below are given other
		// fields.
		Btn("Start", ready, 0, -2.5f).AddComponent<UI_ButtonInMap>().difficults = levels;
		UI_ButtonInMap upgrade = Btn("Upgrade", ready, 3, -2.5f).AddComponent<UI_ButtonInMap>();
		upgrade.panelShop = shop;
		upgrade.shadow = shade;
	}

	// The panel's texts, wired to UI_SetDataForPanelReady's fields where it has them.
	static void ReadyTexts(GameObject ready, UI_SetDataForPanelReady data)
	{
		Text mapName = Txt("NameMap", ready, 0, 2);
		Text score = Txt("ScoreMap", ready, 0, 1);
		GameObject[] stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Stars at x -1, 0 and 1, each starting with the dark sprite that is also stored as
			// darkStar.
			stars[i] = Ui("Star" + (i + 1), ready, -1 + i, 0.3f);
			stars[i].AddComponent<Image>().sprite = B.Sprite("StarDark");
		}
		data.textName = mapName;
		data.textScore = score;
		data.stars = stars;
		data.shinyStar = B.Sprite("StarShiny");
		data.darkStar = B.Sprite("StarDark");
	}

	// The shop (copied into "Bg" as "Shop"): tower upgrades, extra items, pick-up, the gold shop.
	static GameObject ShopPanel(GameObject templates, GameObject shade)
	{
		GameObject shop = Ui("Shop", templates);
		// Starts at "0"; no component is added to it here.
		Text money = Txt("TextMoney", shop, 4, 4, "0");
		UI_ButtonInMap back = Btn("BackInPanelShop", shop, -6, 4, "Back").AddComponent<UI_ButtonInMap>();
		back.shadow = shade;
		GameObject main = Ui("Main", shop);
		GameObject right = Ui("RightContent", main, 3, 0);
		GameObject towerDisplay = Ui("DisplayLeftContent", right);
		GameObject image = Ui("ImageTower", towerDisplay, 0, 1.5f);
		GameObject towerPicture = Ui("Tower", image);
		towerPicture.AddComponent<Image>();
		Ui_DisplayTowerInShop display = image.AddComponent<Ui_DisplayTowerInShop>();
		// The display component sits on ImageTower, and its tw field is the Tower child that
		// carries the Image.
		display.tw = towerPicture;
		display.imageTowers = new Sprite[10];
		for (int i = 0; i < 10; i++)
			display.imageTowers[i] = B.Sprite(Prefabs.TowerNames[i]);
		GameObject notice = NoticePanel(templates, "NotEnoughGold", "BackInPanelNotification");
		// Both notices are built under the templates holder; the first is shared by every upgrade
		// button and the pick-up purchase.
		GameObject noticePickUp = NoticePanel(templates, "PickUpBought", "BackInPanelNotificationPickUp");
		foreach (string value in new[] { "power", "range" })
		{
			// Power goes at y 0 and range at y -1 under the tower display, and nameValue takes the
			// matching "power" or "range".
			Ui_ButtonUpgrade up = Btn(value == "power" ? "UpgradePower" : "UpgradeRange", towerDisplay, 0, value == "power" ? 0 : -1, "Upgrade")
				.AddComponent<Ui_ButtonUpgrade>();
			up.nameValue = value;
			UpgradeParts(up, notice);
		}
		// The extra-item display is a second child of RightContent beside the tower display and
		// goes through B.Off.
		GameObject extraDisplay = B.Off(Ui("DisplayExtra", right));
		Ui_ButtonUpgrade extra = Btn("UpgradeExtra", extraDisplay, 0, 0, "Upgrade").AddComponent<Ui_ButtonUpgrade>();
		extra.nameValue = "item";
		UpgradeParts(extra, notice);
		GameObject pickDisplay = B.Off(Ui("DisplayPickUp", right));
		GameObject pickIcon = Ui("PickIcon", pickDisplay, 0, 1);
		Image pickImage = pickIcon.AddComponent<Image>();
		// The icon starts gray; buy.pickIcon keeps this Image.
		pickImage.color = Color.gray;
		GameObject label = B.Off(Txt("LabelPick", pickDisplay, 0, 0, "Bought").gameObject);
		GameObject autoInfo = B.Off(Ui("AutoPickInfo", pickDisplay, 0, -1));
		GameObject btPick = B.Off(Btn("BtPick", pickDisplay, 0, -2, "AutoPick"));
		// BtPick's click target is the info object itself, using the same SetActive:true form as
		// Reset in the menu.
		B.OnClick(btPick, autoInfo, "GameObject.SetActive:true");
		// The close button sits inside the info object, and its component keeps that object.
		Btn("CloseAutoPick", autoInfo, 1, 0, "Back").AddComponent<UI_ButtonAutoPick>().displayPanelAutoPick = autoInfo;
		UI_ButtonPickUp buy = Btn("BuyPickUp", pickDisplay, 0, -1, "Buy").AddComponent<UI_ButtonPickUp>();
		// The pick-up costs 500, against 100 for each upgrade in UpgradeParts.
		buy.needGold = 500;
		buy.panelNoti = notice;
		buy.panelNotiPickUp = noticePickUp;
		buy.pickIcon = pickImage;
		buy.btPick = btPick;
		buy.labelPick = label;

		// The list on the left: the ten towers, then the extra items.
		GameObject left = Ui("LeftContent", main, -3, 0);
		for (int i = 0; i < 10; i++)
		{
			// Two columns at x -1 and 1, rows at y = 3 - (i / 2) * 1.2 with integer division, so
			// tower 9 lands at (1, -1.8); the sprite is the tower's own name.
			GameObject b = Btn("Shop" + Prefabs.TowerNames[i], left, -1 + (i % 2) * 2, 3 - (i / 2) * 1.2f, Prefabs.TowerNames[i]);
			GameObject selected = B.Off(Ui("Selected", b));
			selected.AddComponent<Image>().sprite = B.Sprite("Selected");
			UI_ButtonInShop s = b.AddComponent<UI_ButtonInShop>();
			s.name = Prefabs.TowerNames[i];
			s.isBtTower = true;
			// The "Selected" child is kept as this button's effect.
			s.effect = selected;
			s.display = towerDisplay;
			s.thisPanel = shop;
			b.AddComponent<UI_MoveIcon>();
		}
		string[] extras = { "health", "stone", "PickUp" };
		for (int i = 0; i < 3; i++)
		{
			// Three items in a row at x -2, 0 and 2, y -3.5; only PickUp keeps its bare name
			// without the "Shop" prefix.
			GameObject b = Btn(extras[i] == "PickUp" ? "PickUp" : "Shop" + extras[i], left, -2 + 2 * i, -3.5f, "Item");
			UI_ButtonInShop s = b.AddComponent<UI_ButtonInShop>();
			s.name = extras[i] == "PickUp" ? "autopick" : extras[i];
			s.simple = B.Sprite("Item");
			s.isChoose = B.Sprite("ItemSelected");
			// The pick-up item opens the pick-up display; health and stone share the extra
			// display.
			s.display = extras[i] == "PickUp" ? pickDisplay : extraDisplay;
			s.thisPanel = shop;
		}

		// Buying gold: the gold shop replaces the shop until it is closed.
		GameObject goldShop = Ui("GoldShop", templates);
		GameObject list = Ui("ShopList", goldShop);
		UI_ShopList shopList = list.AddComponent<UI_ShopList>();
		// The close button lives inside the list and calls Back on the list's UI_ShopList.
		B.OnClick(Btn("CloseGoldShop", list, -5, 3.5f, "Back"), list, "UI_ShopList.Back");
		UI_InAppPurchase purchase = list.AddComponent<UI_InAppPurchase>();
		purchase.items = new UI_ItemInShop[4];
		for (int i = 0; i < 4; i++)
		{
			// Four packs named gold1 to gold4, at x -3, -1, 1 and 3, stored in purchase.items by
			// the same index.
			UI_ItemInShop item = Btn("gold" + (i + 1), list, -3 + 2 * i, 0, "GoldPack").AddComponent<UI_ItemInShop>();
			purchase.items[i] = item;
		}
		// The BuyGold component on the shop keeps both panels, and the BuyGold button below calls
		// ShowShopGold on that same shop object.
		UI_BuyGold buyGold = shop.AddComponent<UI_BuyGold>();
		buyGold.shopGold = goldShop;
		buyGold.shopUpgrade = shop;
		B.OnClick(Btn("BuyGold", shop, 6, 4, "Gold"), shop, "UI_BuyGold.ShowShopGold");
		return shop;
	}

	// An upgrade button's price and its five level marks.
	static void UpgradeParts(Ui_ButtonUpgrade up, GameObject notice)
	{
		// Every upgrade button built here costs 100.
		up.needGold = 100;
		up.panelNoti = notice;
		up.levels = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Five marks, children of the button, at x 0.5, 0.8, 1.1, 1.4 and 1.7; each one goes
			// through B.Off.
			up.levels[i] = B.Off(Ui("Level" + (i + 1), up.gameObject, 0.5f + 0.3f * i, 0));
			up.levels[i].AddComponent<Image>().sprite = B.Sprite("LevelMark");
		}
	}

	// A notice copied into "Bg"; its button removes the copy.
	static GameObject NoticePanel(GameObject templates, string name, string backName)
	{
		GameObject n = Ui(name, templates);
		// The label text is the panel's own name string.
		Txt("Text", n, 0, 0, name);
		UI_ButtonInMap back = Btn(backName, n, 0, -1, "Back").AddComponent<UI_ButtonInMap>();
		// Both notice fields point at the same panel, so whichever field the button reads, it acts
		// on this notice.
		back.panelNoti = n;
		back.panelNotiPickUp = n;
		return n;
	}

	// ---- loading ----

	static void Loading()
	{
		Camera();
		B.Go("Loading").AddComponent<LoadingScene>();
	}

	// ---- the game ----

	static void Game()
	{
		Camera();
		GameObject sound = Sound();
		// TW_SoundController is added to the same "Sound" object that carries SoundGame.
		sound.AddComponent<TW_SoundController>();
		Music();
		B.Go("Achivement").AddComponent<AchivementSystem>();
		B.Go("MainGamee");
		B.Go("MapController").AddComponent<M_MapController>();
		B.Go("MonsterManager").AddComponent<M_MonsterManager>();
		GameObject world = B.Go("WorldController");
		world.AddComponent<MNG_WorldController1>().towerPrefab = Prefabs.WoodTower;
		world.AddComponent<MNG_ZoomController>();

		GameObject monsterStack = B.Go("MonsterStack");
		M_MonsterStack stack = monsterStack.AddComponent<M_MonsterStack>();
		stack.listMonster = new List<GameObject>();
		// ArrowStack sits at y -7, below the camera's view, which ends at y -5.
		GameObject arrowStack = B.Go("ArrowStack", null, 0, -7, 0);
		B.Go("TowerStack");
		B.Go("BulletStack");
		GameObject stoneStack = B.Go("StoneStack");
		B.Go("ArrayMonster").AddComponent<M_ArrayMonster>().monsters = new[] { Prefabs.Monster };
		// Depth order from the camera outward: end panels at -7, in-game panels and CarryStack at
		// -6, Shadow at -5.5, the UI at -5, the map at 0 and the background at 1.
		GameObject carry = B.Go("CarryStack", null, 0, 0, -6);

		// The UI over the map: the drag icons and their counters, money, hp, score, turn, the game's buttons.
		GameObject ui = B.Go("UIController", null, 0, 0, -5);
		GameObject shadow = B.Off(B.Go("Shadow", null, 0, 0, -5.5f));
		B.Sr(shadow, "Shade");
		GameObject towerIcon = Tap("CannonTower1", ui, -7.5f, -4.5f, "TowerOn");
		ITM_StoneChoose chooseTower = towerIcon.AddComponent<ITM_StoneChoose>();
		// The name is set before Carried runs, because Carried names the first pooled copy after
		// it.
		chooseTower.name = "Tower";
		chooseTower.towerOn = B.Sprite("TowerOn");
		chooseTower.towerOff = B.Sprite("TowerOff");
		Carried(chooseTower, Prefabs.TowerIcon, carry);
		// The tower counter starts at "3", half a unit to the right of its icon.
		Text3D("CountTower", ui, -7f, -4.5f, "3");
		GameObject waiting = B.Go("Waiting", ui, -7.5f, -3.9f, 0);
		waiting.AddComponent<UI_WaitingTime>();
		for (int i = 0; i < 15; i++)
			B.Sr(B.Off(B.Go("dot" + i, waiting, -0.3f + 0.04f * i, 0, 0)), "WhiteStone");
		string[] gems = { "StoneRed", "StoneBlue", "StoneYellow" };
		string[] counts = { "CountRedStone", "CountBlueStone", "CountYellowStone" };
		GameObject[] gemPrefabs = { Prefabs.StoneRed, Prefabs.StoneBlue, Prefabs.StoneYellow };
		for (int i = 0; i < 3; i++)
		{
			// Icons at x -5.5, -4 and -2.5; the sprite swaps "Stone" for "Gem", so "StoneRed" asks
			// for "GemRed".
			GameObject icon = Tap(gems[i], ui, -5.5f + 1.5f * i, -4.5f, gems[i].Replace("Stone", "Gem"));
			ITM_StoneChoose choose = icon.AddComponent<ITM_StoneChoose>();
			choose.name = gems[i];
			Carried(choose, gemPrefabs[i], carry);
			Text3D(counts[i], ui, -5f + 1.5f * i, -4.5f, "3");
		}
		// The remove icon is a copy of the prefab, renamed and placed under CarryStack like the
		// carried stones, and MP_Remove keeps it.
		GameObject removeIcon = B.Off(Object.Instantiate(Prefabs.RemoveIcon) as GameObject);
		removeIcon.name = "RemoveIcon";
		removeIcon.transform.parent = carry.transform;
		Tap("Remove", ui, -0.5f, -4.5f).AddComponent<MP_Remove>().remove = removeIcon;
		Text3D("TextMoneyMainGame", ui, 1.5f, -4.5f, "0");
		// The health text starts at "10", the same value given to data.hp below.
		GameObject textHealth = Text3D("textHealth", ui, -7.5f, 4.5f, "10");
		GameObject textScore = Text3D("textScore", ui, -5.5f, 4.5f, "0");
		GameObject textTurn = Text3D("textTurn", ui, -3.5f, 4.5f, "0/0");

		GameObject settingPanel = B.Off(B.Go("SettingGame", null, 0, 0, -6));
		B.Sr(settingPanel, "Panel");
		// The in-game settings reuse the menu's three ticks.
		Ticks(settingPanel);
		GameObject guidePanel = B.Off(B.Go("GuideGame", null, 0, 0, -6));
		B.Sr(guidePanel, "Guide");
		GameObject extraShop = ExtraShop();
		// The panels' buttons are made (and updated) before "btSetting": on the Escape frame "btSetting" opens the
		// settings after their "BackToGame" had its turn, so the same key press doesn't close them again.
		foreach (string name in new[] { "BackToGame", "Restart", "Menu" })
			Tap(name, settingPanel, -2 + 2 * (name == "BackToGame" ? 0 : name == "Restart" ? 1 : 2), -2.5f).AddComponent<UI_ButtonInGame>();
		Tap("BackToGame", guidePanel, 0, -3).AddComponent<UI_ButtonInGame>();
		string[] buttons = { "btSetting", "btSpeed", "btPause", "btShop", "btGuide" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Five buttons along the top right at x 3.5, 4.6, 5.7, 6.8 and 7.9.
			GameObject b = Tap(buttons[i], ui, 3.5f + i * 1.1f, 4.5f);
			UI_ButtonInGame inGame = b.AddComponent<UI_ButtonInGame>();
			inGame.settingPanel = settingPanel;
			// The shop button's panelGuide holds the extra shop instead of the guide panel.
			inGame.panelGuide = buttons[i] == "btShop" ? extraShop : guidePanel;
			// Speed and pause get an "On" sprite with M_ClickButtonEffect1; the other three get a
			// "Pressed" sprite with M_ClickButtonEffect.
			if (buttons[i] == "btSpeed" || buttons[i] == "btPause")
				b.AddComponent<M_ClickButtonEffect1>().pressSprite = B.Sprite(buttons[i] + "On");
			else
				b.AddComponent<M_ClickButtonEffect>().pressSprite = B.Sprite(buttons[i] + "Pressed");
		}

		// End of the level.
		GameObject win = B.Off(B.Go("PanelWin", null, 0, 0, -7));
		B.Sr(win, "PanelWin");
		PanelWinEndGame stars = win.AddComponent<PanelWinEndGame>();
		stars.stars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Three stars at x -1, 0 and 1, each starting with the dark sprite.
			stars.stars[i] = B.Go("Star" + (i + 1), win, -1 + i, 1, 0);
			B.Sr(stars.stars[i], "StarDark");
		}
		stars.shinyStar = B.Sprite("StarShiny");
		foreach (string name in new[] { "Back", "Replay", "Next" })
			Tap(name, win, name == "Back" ? -2 : name == "Replay" ? 0 : 2, -2).AddComponent<UI_ButtonEndGame>();
		GameObject lose = B.Off(B.Go("PanelLose", null, 0, 0, -7));
		B.Sr(lose, "PanelLose");
		foreach (string name in new[] { "Back", "Replay" })
			Tap(name, lose, name == "Back" ? -1 : 1, -2).AddComponent<UI_ButtonEndGame>();

		// The data holder, the waves and the map (the map's Start builds the grid, then switches on the
		// spawner and the data holder).
		GameObject getData = B.Off(B.Go("GetData"));
		MainGameGetData data = getData.AddComponent<MainGameGetData>();
		data.hp = 10;
		data.textHp = textHealth.GetComponent<TextMesh>();
		data.textScore = textScore.GetComponent<TextMesh>();
		data.textTurn = textTurn.GetComponent<TextMesh>();
		// FindChild looks only among the extra shop's direct children, where ExtraShop created
		// "TextMoneyExtraShop" with Text3D.
		data.textMoneyExtraShop = extraShop.transform.FindChild("TextMoneyExtraShop").GetComponent<TextMesh>();
		data.uicontroller = ui;
		data.shadow = shadow;
		data.panelWin = win;
		data.panelLose = lose;

		GameObject direction = B.Off(B.Go("Direction"));
		M_Direction dir = direction.AddComponent<M_Direction>();
		dir.arrow = Prefabs.ArrowDirection;
		dir.runnings = new List<Vector3>();
		GameObject lineArrow = B.Off(B.Go("LineArrow"));
		M_LineArrow line = lineArrow.AddComponent<M_LineArrow>();
		line.arrows = new List<GameObject>();
		line.arrowStack = arrowStack;
		line.arrowPrefab = Prefabs.Arrow;
		GameObject nextWave = B.Off(Tap("ButtonSpawn", null, -7.5f, 1.5f, "NextWave"));
		// Moves the button 5 units toward the camera, the same depth offset as the UI root.
		nextWave.transform.position += new Vector3(0, 0, -5);
		M_ButtonSpawn spawnButton = nextWave.AddComponent<M_ButtonSpawn>();
		spawnButton.curves = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Three curves above the button at y 0.3, 0.5 and 0.7; each one goes through B.Off.
			spawnButton.curves[i] = B.Off(B.Go("Curve" + i, nextWave, 0, 0.3f + 0.2f * i, 0));
			B.Sr(spawnButton.curves[i], "Curve");
		}
		spawnButton.dir = direction;

		GameObject manage = B.Off(B.Go("ManageSpawnMonster"));
		M_ManageSpawnMonster spawner = manage.AddComponent<M_ManageSpawnMonster>();
		// The spawner holds the next-wave button, both direction objects, the data holder and the
		// monster stack, so all of them are built before it.
		spawner.buttonControlSpawn = nextWave;
		spawner.informations = new List<Information>();
		spawner.direc = direction;
		spawner.direct = lineArrow;
		spawner.getMainData = data;
		spawner.monsterStack = monsterStack;
		spawner.monsterPrefab = Prefabs.Monster;
		spawner.arrow = Prefabs.Arrow;
		spawner.pointInMapToMove = new List<GameObject>();

		GameObject spawn = B.Off(B.Go("Spawn"));
		M_MonsterSpam spam = spawn.AddComponent<M_MonsterSpam>();
		spam.monsterStack = monsterStack;
		// gameScene holds the ManageSpawnMonster object, not a scene.
		spam.gameScene = manage;
		spam.arrow = Prefabs.Arrow;
		spam.arrowStack = arrowStack;
		spam.stoneStack = stoneStack;
		spam.data = data;

		GameObject map = B.Go("Map");
		GameObject background = B.Go("bg", null, 0, 0, 1);
		B.Sr(background);
		ScaleFullScreenScript fit = background.AddComponent<ScaleFullScreenScript>();
		fit.isGameScene = true;
		fit.cells = map;
		// The map's drawer holds the background, the spawn object and the data holder, which are
		// built above.
		MP_MapDrawNew draw = map.AddComponent<MP_MapDrawNew>();
		draw.cellPrefab = Prefabs.Cell;
		draw.bg = background;
		draw.spawm = spawn;
		draw.getData = getData;
	}

	// An icon's carried object: the pool ITM_StoneChoose takes from starts with one copy.
	static void Carried(ITM_StoneChoose choose, GameObject prefab, GameObject carry)
	{
		// The pool starts with one copy of the prefab, named after choose.name, sitting at
		// CarryStack's origin and inactive.
		GameObject first = Object.Instantiate(prefab) as GameObject;
		first.name = choose.name;
		first.transform.parent = carry.transform;
		first.transform.localPosition = Vector3.zero;
		first.SetActive(false);
		// The component also keeps the prefab and the CarryStack parent next to its list.
		choose.stonePrefab = prefab;
		choose.stack = carry;
		choose.listStone = new List<GameObject> { first };
	}

	// The in-game shop: a stone toward a tower, a gem, a heart, paid with gold.
	static GameObject ExtraShop()
	{
		GameObject shop = B.Off(B.Go("ExtraShop", null, 0, 0, -6));
		B.Sr(shop, "Panel");
		Text3D("TextMoneyExtraShop", shop, 3, 3, "0");
		// The notice is a child of the shop at z -0.1, just in front of the panel.
		GameObject notice = B.Off(B.Go("NotEnoughGold", shop, 0, 2, -0.1f));
		NotificationScript n = notice.AddComponent<NotificationScript>();
		n.canon = B.Sr(notice, "NotEnoughGold");
		string[] types = { "white", "red", "blue", "yellow", "heart" };
		// Prices match the types by index: white 20, the three colours 50 each, heart 100.
		int[] values = { 20, 50, 50, 50, 100 };
		for (int i = 0; i < types.Length; i++)
		{
			// Capitalises the first letter, so "white" gives "BuyWhite".
			string name = "Buy" + char.ToUpper(types[i][0]) + types[i].Substring(1);
			// Five items at x -4, -2, 0, 2 and 4.
			GameObject item = Tap(name, shop, -4 + 2 * i, 0);
			UI_BuyExtraShop buy = item.AddComponent<UI_BuyExtraShop>();
			buy.type = types[i];
			buy.value = values[i];
			buy.notification = notice;
			buy.valueText = Text3D("Value", item, 0, -0.6f, "0").GetComponent<TextMesh>();
		}
		Tap("BackToGameInShop", shop, 0, -3).AddComponent<UI_ButtonInGame>();
		return shop;
	}

	// ---- the tutorial ----

	static void Tutorial()
	{
		Camera();
		GameObject root = B.Go("Tutorial");
		TUT_Controller tut = root.AddComponent<TUT_Controller>();
		tut.points = new GameObject[5];
		// point0 (-6, -4) matches the tower icon, point1 (-1, 0.7) matches the wood tower and its
		// light, and point2 (-4, -4) matches the stone icon.
		float[,] at = { { -6, -4 }, { -1, 0.7f }, { -4, -4 }, { 2, 0 }, { -3, -4 } };
		for (int i = 0; i < 5; i++)
			tut.points[i] = B.Go("point" + i, root, at[i, 0], at[i, 1], 0);
		GameObject[] way = new GameObject[3];
		// The path runs from (-9, 0) to (0, 0) and then up to (0, 9); the monsters start at its
		// first point.
		float[,] wayAt = { { -9, 0 }, { 0, 0 }, { 0, 9 } };
		for (int i = 0; i < 3; i++)
			way[i] = B.Go("way" + i, root, wayAt[i, 0], wayAt[i, 1], 0);
		tut.monsters = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject m = B.Off(B.Go("TutMonster" + i, root, -9, 0, -1));
			B.Sr(m, "Monster");
			B.Anim(m, Resources.Load<RuntimeAnimatorController>("Animator/BATMAN"));
			TUT_Monster walk = m.AddComponent<TUT_Monster>();
			walk.speed = 1;
			walk.ways = way;
			tut.monsters[i] = m;
		}
		tut.towerIcon = B.Go("TowerIcon", root, -6, -4, -1);
		B.Sr(tut.towerIcon, "TowerOn");
		B.Anim(tut.towerIcon, B.Ctrl("blink", B.Clip("blink", 0.5f, true)));
		tut.stoneIcon = B.Go("StoneIcon", root, -4, -4, -1);
		B.Sr(tut.stoneIcon, "GemRed");
		B.Anim(tut.stoneIcon, B.Ctrl("blink", B.Clip("blink", 0.5f, true)));
		// The wood-tower icon takes the tower icon's spot at (-6, -4).
		tut.towerWoodIcon = B.Off(B.Go("towerWoodIcon", root, -6, -4, -1));
		B.Sr(tut.towerWoodIcon, "WoodTower");
		// The tutorial tower is a prefab copy placed at point1 with no parent, outside "Tutorial".
		GameObject wood = Object.Instantiate(Prefabs.WoodTower) as GameObject;
		wood.name = "towerWood";
		wood.transform.position = new Vector3(-1, 0.7f, -1);
		tut.towerWood = wood;
		tut.towerLight = B.Off(B.Go("towerLight", root, -1, 0.7f, -1));
		B.Sr(tut.towerLight, "LightTower");
		tut.finger = B.Off(B.Go("finger", root, 0, 0, -2));
		B.Sr(tut.finger, "Finger");
		B.Anim(tut.finger, B.Ctrl("tap", B.Clip("tap", 0.5f, true)));
		// stone0 is a copy of the red stone prefab, made inactive under the root; stone1 is a
		// plain sprite object.
		GameObject stone0 = Object.Instantiate(Prefabs.StoneRed) as GameObject;
		stone0.name = "stone0";
		stone0.transform.parent = root.transform;
		stone0.SetActive(false);
		GameObject stone1 = B.Off(B.Go("stone1", root, 0, 0, -1));
		B.Sr(stone1, "GemYellow");
		tut.stone = new[] { stone0, stone1 };
		tut.currentFingerIcon = B.Sprite("Finger");
		tut.currentTowerIcon = B.Sprite("TowerOn");
		tut.currentStoneIcon = B.Sprite("GemRed");
		tut.towerText = Text3D("towerText", root, -5.5f, -4, "0").GetComponent<TextMesh>();
		tut.stoneText1 = Text3D("stoneText1", root, -3.5f, -4, "3").GetComponent<TextMesh>();
		tut.stoneText2 = Text3D("stoneText2", root, -2.5f, -4, "0").GetComponent<TextMesh>();
		GameObject label = B.Off(B.Go("label", root, 0, 3, -3));
		for (int i = 0; i < 5; i++)
		{
			// Five labels "Step 1" to "Step 5", all children of the label holder at local x 10;
			// each one goes through B.Off.
			GameObject l = B.Off(B.Go("label" + i, label, 10, 0, 0));
			B.Mesh(l, "Step " + (i + 1));
			l.AddComponent<TUT_Label>().speed = 10;
		}
		tut.label = label;
		// Index 4 is "label4", the fifth label made by the loop, so Replay and Play belong to the
		// last step.
		GameObject last = label.transform.GetChild(4).gameObject;
		Tap("btReplay", last, -1, -2).AddComponent<TUT_Button>();
		Tap("btPlay", last, 1, -2).AddComponent<TUT_Button>();
		// Skip sits at the top right under the root, visible on every step.
		Tap("btSkip", root, 7.5f, 4.5f).AddComponent<TUT_Button>();
		Tap("ArrowGuide", root, -6, -3).AddComponent<M_ArrowSpawn>();
	}

	// ---- screen fitting and the test helpers: a scene of their own ----

	static void Test()
	{
		Camera();
		Sound();
		GameObject back = B.Go("Background", null, 0, 0, 1);
		B.Sr(back, "Background");
		GameObject cells = B.Go("Cells", back);
		ScaleFullScreenScript fit = back.AddComponent<ScaleFullScreenScript>();
		fit.isGameScene = true;
		fit.cells = cells;
		GameObject square = B.Go("Square", back);
		square.AddComponent<ScaleObjectSquare>().objectScale = square;
		ObjectScale scale = B.Go("Logo").AddComponent<ObjectScale>();
		// The logo's texture is 256 by 128 and its in-game size 160 by 80, both 2:1.
		scale.textureW = 256; scale.textureH = 128; scale.gameW = 160; scale.gameH = 80; scale.X = 160; scale.Y = 400;
		ObjectScale2 scale2 = B.Go("Title").AddComponent<ObjectScale2>();
		// The title's texture is 512 by 128 and its in-game size 240 by 60, both 4:1.
		scale2.textureW = 512; scale2.textureH = 128; scale2.gameW = 240; scale2.gameH = 60;
		B.Go("Squad").AddComponent<SquadRender>();
		GameObject cloud = B.Go("Cloud");
		B.Sr(cloud, "Cloud");
		TestMaterial material = cloud.AddComponent<TestMaterial>();
		material.materials = new[] { new Material(), new Material() };
		GameObject hitA = B.Go("CollisionA", null, 3, 3, 0);
		B.Box(hitA, 1, 1);
		hitA.AddComponent<TestCollision>();
		// Two 1 by 1 boxes at x 3 and 3.3 overlap by 0.7, so the collision test has a contact from
		// the start.
		B.Box(B.Go("CollisionB", null, 3.3f, 3, 0), 1, 1);
		GameObject image = B.Go("WebpImage", null, -3, 3, 0);
		B.Sr(image);
		image.AddComponent<TestWEBP>().image = image;
		GameObject animated = B.Go("AnimatedMonster", null, -3, -3, 0);
		B.Sr(animated, "Monster");
		B.Anim(animated, null);
		animated.AddComponent<M_Animator>();
		GameObject monster = Object.Instantiate(Prefabs.Monster) as GameObject;
		monster.name = "TestMonster";
		// The test monster is a prefab copy at z -4, with a HealthTest child holding M_Health.
		monster.transform.position = new Vector3(0, -3, -4);
		B.Go("HealthTest", monster).AddComponent<M_Health>();
		B.Go("Pictures").AddComponent<GetIMG>().sprites = new[] { B.Sprite("Icon") };
		B.Go("FacebookLoader").AddComponent<Facebook.IOSFacebookLoader>();
		CreateCell editor = Tap("CreateCell", null, 6, -3).AddComponent<CreateCell>();
		// Two entries in the editor's first result list, at y 7 with x 0 and 24; the second list
		// starts empty.
		editor.result = new List<string> { "{\"x\":0,\"y\":7}", "{\"x\":24,\"y\":7}" };
		editor.result1 = new List<string>();
	}
}
