using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using Xunit;

// The battlefield: grid, waves, walking monsters, placing, composing and removing towers.
public class FieldTests : GameTest
{
	static void Level(string current)
	{
		PlayerPrefs.SetString("Current", Encryption.Encrypt(current));
		Start("GameScene2");
		Play("wait 0.1");
	}

	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	static void SameSpot(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
	}

	static int Variable(int index, string key)
	{
		// Saved first, so the Variable pref holds the counters as they are now.
		GameObject.Find("Achivement").GetComponent<AchivementSystem>().saveData();
		var list = Json.Deserialize(Pref("Variable")) as List<object>;
		// The index is a fixed position in the saved list, and its key must be present.
		return int.Parse(((Dictionary<string, object>)list[index])[key].ToString());
	}

	// 25 x 15 cells "cellX:Y" on the grid, tagged "Land" and "Cell" as the map's DataMap file says; their
	// grid shows only while the settings' ShowGrid is ticked.
	[Fact]
	public void MapDrawsTheGridTaggedFromItsDataFile()
	{
		Level("4/1");
		// 25 x 15 = 375 cells.
		Assert.Equal(375, GameObject.Find("Map").transform.childCount);
		var data = Json.Deserialize(Resources.Load<TextAsset>("DataMap/infomap4").text) as Dictionary<string, object>;
		var tags = new Dictionary<string, string>();
		foreach (string kind in new[] { "Land", "Cell" })
			foreach (Dictionary<string, object> p in (List<object>)data[kind])
				tags[p["x"] + ":" + p["y"]] = kind;
		for (int x = 0; x < 25; x++)
			for (int y = 0; y < 15; y++)
			{
				string tag, key = x + ":" + y;
				SameSpot(M_Common.convertCoordinatesToPosition(x, y, 0), At("cell" + key));
				// A cell in neither list must be Untagged.
				Assert.Equal(tags.TryGetValue(key, out tag) ? tag : "Untagged", GameObject.Find("cell" + key).tag);
			}
		// The grid is hidden until ShowGrid is ticked.
		Assert.False(GameObject.Find("cell0:0").GetComponent<SpriteRenderer>().enabled);
		Play("click btSetting", "click ShowGrid", "click BackToGame");
		Assert.True(GameObject.Find("cell0:0").GetComponent<SpriteRenderer>().enabled);
	}

	// A round's monsters spawn on the map's path with health and score times the difficulty; the
	// turn counter runs; the next-wave button calls the next round early (two groups on one path) and is counted;
	// the arrows of the round after, taken again from the pool, start from the path's start.
	[Fact]
	public void WavesSpawnOnThePathTimesDifficultyAndNextWaveButtonCallsARoundEarly()
	{
		Level("3/1.5");
		Play("wait 4");
		Assert.Equal("1/3", Text("textTurn"));
		Monster m = GameObject.Find("BATMAN").GetComponent<Monster>();
		// At difficulty 1.5, health 150 and score 15 are 100 and 10 times 1.5.
		Assert.Equal(150f, m.health, 3);
		Assert.Equal(15, m.score);
		// Index 1 and the second to last point are checked, not the two ends of the list.
		SameSpot(At("cell0:11"), m.listPointToWay[1]);
		SameSpot(At("cell24:11"), m.listPointToWay[m.listPointToWay.Count - 2]);
		Play("wait 5", "click ButtonSpawn", "wait 2");
		Assert.Equal("2/3", Text("textTurn"));
		// Two groups on one path leave a single way.
		Assert.Single(Engine.FindAny("LineArrow").GetComponent<M_LineArrow>().ways);
		Assert.Equal(1, Variable(1, "c_CallOutMonster"));
		Play("wait 10", "click ButtonSpawn", "wait 0.3");
		foreach (M_Arrow arrow in Object.FindObjectsOfType(typeof(M_Arrow)))
			Assert.InRange(Vector3.Distance(arrow.listPoint[0], arrow.transform.position), 0f, 0.3f * arrow.speed);
	}

	// Monsters follow map 2's path (row 3, up column 12, row 11); each one through costs 1 hp and
	// vibrates only while "Vibrate" is on.
	[Fact]
	public void MonstersFollowThePathAndEachThroughCostsOneHpVibratingWhenOn()
	{
		Level("2/1");
		Play("wait 10");
		Transform m = GameObject.Find("BATMAN").transform;
		Assert.Equal(At("cell0:3").y, m.position.y, 3);
		Play("wait 14");
		Assert.Equal(At("cell12:3").x, m.position.x, 3);
		Play("wait 11");
		Assert.Equal(At("cell24:11").y, m.position.y, 3);
		// No monster has come through yet, so all 10 hp remain.
		Assert.Equal("10", Text("textHealth"));
		Play("wait 10");
		Assert.Equal("9", Text("textHealth"));
		// One monster through costs 1 hp and vibrates once.
		Assert.Equal(1, Handheld.VibrateCount);
		PlayerPrefs.SetString("Vibrate", "false");
		Play("wait 3");
		Assert.Equal("8", Text("textHealth"));
		// With "Vibrate" off the next monster still costs 1 hp but does not vibrate.
		Assert.Equal(1, Handheld.VibrateCount);
	}

	// The tower icon dragged onto a free build cell places a base tower there; none on a path cell,
	// on a taken cell, or when no tower is left.
	[Fact]
	public void TowerIconPlacesABaseTowerOnlyOnAFreeBuildCellWhileTowersAreLeft()
	{
		Level("1/1");
		Play("drag CannonTower1 cell2:6");
		// 3 towers to place at the start, one used.
		Assert.Equal("2", Text("CountTower"));
		SameSpot(At("cell2:6"), At("WoodTower"));
		// cell2:7 is on the path and cell2:6 is already taken, so neither drop places a tower.
		Play("drag CannonTower1 cell2:7", "drag CannonTower1 cell2:6");
		Assert.Equal("2", Text("CountTower"));
		Assert.Equal(1, GameObject.Find("TowerStack").transform.childCount);
		// The first two drops use up the towers left; the third finds none, so only 3 towers
		// stand.
		Play("drag CannonTower1 cell3:8", "drag CannonTower1 cell4:8", "drag CannonTower1 cell5:8");
		Assert.Equal("0", Text("CountTower"));
		Assert.Equal(3, GameObject.Find("TowerStack").transform.childCount);
	}

	// Three gems make the tower of their product (red x3 Volcano, yellow x3 Thunder); the gem
	// counters fall; the first Volcano and Thunder are counted, no Frozen.
	[Fact]
	public void ThreeGemsComposeTheirTowerAndTheFirstVolcanoAndThunderAreCounted()
	{
		Level("1/1");
		Play("drag CannonTower1 cell2:6", "drag CannonTower1 cell3:8");
		for (int i = 0; i < 3; i++)
			Play("drag StoneRed cell2:6", "drag StoneYellow cell3:8");
		SameSpot(At("cell2:6"), At("VolcanoTower"));
		SameSpot(At("cell3:8"), At("ThunderTower"));
		Assert.False(Active("WoodTower"));
		// Red and yellow start at 3 and are used up; blue is never touched.
		Assert.Equal("0", Text("CountRedStone"));
		Assert.Equal("3", Text("CountBlueStone"));
		Assert.Equal("0", Text("CountYellowStone"));
		Assert.Equal(1, Variable(10, "c_FirstThunderTower"));
		Assert.Equal(1, Variable(11, "c_FirstVolcanoTower"));
		Assert.Equal(0, Variable(12, "c_FirstFrozenTower"));
	}

	// The Remove tool dragged onto a tower (base or composed) takes it off the map, switched off after 5 s.
	[Fact]
	public void RemoveToolTakesATowerOffTheMapAndSwitchesItOffAfterFiveSeconds()
	{
		Level("1/1");
		Play("drag CannonTower1 cell2:6", "drag CannonTower1 cell3:8");
		Play("drag StoneRed cell3:8", "drag StoneRed cell3:8", "drag StoneRed cell3:8");
		GameObject wood = GameObject.Find("WoodTower"), volcano = GameObject.Find("VolcanoTower");
		Play("drag Remove cell2:6", "drag Remove cell3:8");
		// A removed tower is moved to y = -20 but stays active until its 5 s are up.
		Assert.Equal(-20f, wood.transform.position.y);
		Assert.Equal(-20f, volcano.transform.position.y);
		Assert.True(wood.activeSelf && volcano.activeSelf);
		Play("wait 5.1");
		Assert.False(wood.activeSelf || volcano.activeSelf);
	}
}
