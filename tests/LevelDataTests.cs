/*
 * For each of the 15 maps, starts the game scene and checks its Way file: every path point must be
 * a Land-tagged cell, and each leg must run straight along a row or column. It then checks that
 * the spawner has turns, that each round names a path in that file, and that an object named after
 * the first round's monster type is in the scene.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;
using Xunit;

// The level data of the 15 maps, read by the game's own readers as the game scene starts.
public class LevelDataTests : GameTest
{
	[Fact]
	public void EveryMapsStraightPathsLieOnLandCellsAndEveryRoundUsesAKnownPath()
	{
		for (int n = 1; n <= 15; n++)
		{
			PlayerPrefs.SetString("Current", Encryption.Encrypt(n + "/1"));
			Start("GameScene2");
			Play("wait 4");
			var ways = Json.Deserialize(Resources.Load<TextAsset>("Way/Way" + n).text) as Dictionary<string, object>;
			foreach (var way in ways)
			{
				List<object> points = (List<object>)way.Value;
				for (int i = 0; i < points.Count; i++)
				{
					var p = (Dictionary<string, object>)points[i];
					GameObject cell = GameObject.Find("cell" + p["x"] + ":" + p["y"]);
					Assert.True(cell != null && cell.tag == "Land", "map " + n + " " + way.Key + " point " + i);
					// Point 0 has no predecessor, so it is paired with point 1. A diagonal step
					// such as (2,3) to (3,4) shares neither x nor y, so it fails.
					var q = (Dictionary<string, object>)points[i == 0 ? 1 : i - 1];
					Assert.True(p["x"].Equals(q["x"]) || p["y"].Equals(q["y"]), "map " + n + " " + way.Key + " leg " + i);
				}
			}
			M_ManageSpawnMonster spawner = Object.FindObjectOfType(typeof(M_ManageSpawnMonster)) as M_ManageSpawnMonster;
			Assert.True(spawner.numberTurn > 0, "map " + n);
			foreach (Information round in spawner.informations)
				Assert.True(ways.ContainsKey(round.path), "map " + n + " round " + round.round + " path " + round.path);
			Assert.NotNull(GameObject.Find(spawner.informations[0].type));
		}
	}
}
