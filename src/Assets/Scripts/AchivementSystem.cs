using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class AchivementSystem : MonoBehaviour {

	/* @var variables - the 23 counters of "Variable", in their stored order */
	private List<object> variables;
	/* @var stored - the counters were read from "Variable" (a reset clears it) */
	private bool stored;

	// Load the counters before any other script can count or save
	void Awake () {
		string data = PlayerPrefs.GetString ("Variable", string.Empty);
		stored = !data.Equals (string.Empty);
		if (data.Equals (string.Empty)) {
			data = "[{\"c_KillMonster\":0},{\"c_CallOutMonster\":0},{\"c_SetFullTower\":0},{\"c_StoneThrow\":0},{\"c_Star\":0},{\"c_Pass\":0},{\"c_Demolition\":0},{\"c_DiffentTowerInOneGame\":0},{\"c_StoneInGame\":0},{\"c_TowerInOneGame\":0},{\"c_FirstThunderTower\":0},{\"c_FirstVolcanoTower\":0},{\"c_FirstFrozenTower\":0},{\"c_MonsterKillByThunder\":0},{\"c_MonsterKillByIce\":0},{\"c_MonsterKillByFire\":0},{\"c_MonsterKillByChaos\":0},{\"c_UpgradeFullThunder\":0},{\"c_UpgradeFullIce\":0},{\"c_UpgradeFullFire\":0},{\"c_Easy\":0},{\"c_Normal\":0},{\"c_Hard\":0}]";
		} else {
			data = Encryption.Decrypt (data);
		}
		variables = Json.Deserialize (data) as List<object>;
	}

	/* @method - saveData
	 * Stores the counters back in "Variable" (called when the scene is left)
	 * */
	public void saveData () {
		// after a reset the counters start again from zero
		if (stored && PlayerPrefs.GetString ("Variable", string.Empty).Equals (string.Empty)) {
			Awake ();
		}
		string json = Json.Serialize (variables);
		PlayerPrefs.SetString ("Variable", Encryption.Encrypt (json));
		PlayerPrefs.Save ();
	}

	private int getValue (int index, string nameValue) {
		Dictionary<string, object> dictionary = variables [index] as Dictionary<string, object>;
		return int.Parse (dictionary [nameValue].ToString ());
	}

	private void setValue (int index, string nameValue, int value) {
		Dictionary<string, object> dictionary = variables [index] as Dictionary<string, object>;
		dictionary [nameValue] = value;
	}

	private int increase (int index, string nameValue) {
		int value = getValue (index, nameValue) + 1;
		setValue (index, nameValue, value);
		return value;
	}

	public void countKillMonster () {
		int count = increase (0, "c_KillMonster");
		if (count == 1) {
			M_Common.completeAchivement (1);
		} else if (count == 1000) {
			M_Common.completeAchivement (7);
		} else if (count == 5000) {
			M_Common.completeAchivement (8);
		} else if (count == 10000) {
			M_Common.completeAchivement (9);
		}
	}

	// a monster called out early; reset for each level by LoadingScene
	public void countCallOutMonster () {
		int count = increase (1, "c_CallOutMonster");
		if (count == 10) {
			M_Common.completeAchivement (2);
		}
	}

	// an element tower composed of three gems
	public void countSetFullTower () {
		int count = increase (2, "c_SetFullTower");
		if (count == 10) {
			M_Common.completeAchivement (4);
		} else if (count == 50) {
			M_Common.completeAchivement (5);
		} else if (count == 100) {
			M_Common.completeAchivement (6);
		}
	}

	public void countStoneThrow () {
		int count = increase (3, "c_StoneThrow");
		if (count == 10) {
			M_Common.completeAchivement (10);
		} else if (count == 50) {
			M_Common.completeAchivement (11);
		} else if (count == 100) {
			M_Common.completeAchivement (12);
		}
	}

	// a level won for the first time (maps open one after the other)
	public void countPass () {
		int count = increase (5, "c_Pass");
		if (count == 5) {
			M_Common.completeAchivement (16);
		} else if (count == 10) {
			M_Common.completeAchivement (17);
		} else if (count == 15) {
			M_Common.completeAchivement (18);
		}
	}

	// reset for each level by LoadingScene
	public void countDiffentTowerInOneGame () {
		increase (7, "c_DiffentTowerInOneGame");
	}

	public void checkFirstTVFTower (string nameTower) {
		switch (nameTower) {
		case "Thunder":
			if (getValue (10, "c_FirstThunderTower") == 0) {
				setValue (10, "c_FirstThunderTower", 1);
				M_Common.completeAchivement (26);
			}
			break;
		case "Volcano":
			if (getValue (11, "c_FirstVolcanoTower") == 0) {
				setValue (11, "c_FirstVolcanoTower", 1);
				M_Common.completeAchivement (28);
			}
			break;
		case "Frozen":
			if (getValue (12, "c_FirstFrozenTower") == 0) {
				setValue (12, "c_FirstFrozenTower", 1);
				M_Common.completeAchivement (27);
			}
			break;
		default:
			break;
		}
	}

	public void countMonsterKillByThunder () {
		if (increase (13, "c_MonsterKillByThunder") == 2000) {
			M_Common.completeAchivement (29);
		}
	}

	public void countMonsterKillByIce () {
		if (increase (14, "c_MonsterKillByIce") == 2000) {
			M_Common.completeAchivement (30);
		}
	}

	public void countMonsterKillByFire () {
		if (increase (15, "c_MonsterKillByFire") == 2000) {
			M_Common.completeAchivement (31);
		}
	}

	public void countMonsterKillByChaos () {
		if (increase (16, "c_MonsterKillByChaos") == 2000) {
			M_Common.completeAchivement (32);
		}
	}
}
