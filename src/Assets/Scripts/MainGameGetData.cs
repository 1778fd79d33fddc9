/*
 * Runs one level's session. Start reads the level from "Current" and the gold from "GM", adds the
 * bought health and gem levels, and fills the HUD. Update refreshes the turn counter each frame
 * and ends the level only once. The level is lost when hp reaches zero. It is won after the final
 * round, when spawning has stopped and no Monster remains, and the star rating is then saved
 * through M_Common.
 */
using UnityEngine;

public class MainGameGetData : MonoBehaviour {
	public int level;
	public int hp;
	public int turn;
	public int numberRound;
	public int totalScore;
	public TextMesh textHp;
	public TextMesh textScore;
	public TextMesh textTurn;
	// the extra shop's "TextMoneyExtraShop": its panel is inactive while closed, so it can't be found by name then
	public TextMesh textMoneyExtraShop;
	public GameObject uicontroller;
	public GameObject shadow;
	public GameObject panelWin;
	public GameObject panelLose;
	/// <summary>
	/// Set once a panel is shown, so Update never ends the level twice.
	/// </summary>
	private bool isEnd;

	// Use this for initialization
	void Start () {
		level = 1;
		string current = PlayerPrefs.GetString("Current", string.Empty);
		// Level stays 1 when "Current" is unset; otherwise the decrypted value is split on '/',
		// and only its first part, the level number, is used.
		if (!current.Equals(string.Empty)) {
			current = Encryption.Decrypt(current);
			string[] strings = current.Split(new char[]{'/'});
			level = int.Parse(strings[0]);
		}

		string money = PlayerPrefs.GetString ("GM", "0");
		// The default "0" is plain text, so only a value that was actually stored is decrypted.
		if (!money.Equals ("0")) {
			money = Encryption.Decrypt(money);
		}
		GameObject.Find ("TextMoneyMainGame").GetComponent<TextMesh> ().text = money;
		textMoneyExtraShop.text = money;

		// bought in the shop: one heart per "health" level, one of each gem per "stone" level
		hp += M_Common.getDataValueHealthStoneAutoPick ("health");
		int stone = M_Common.getDataValueHealthStoneAutoPick ("stone");
		string[] nameStones = new string[] {"CountRedStone", "CountBlueStone", "CountYellowStone"};
		for (int i = 0; i < nameStones.Length; i++) {
			TextMesh textStone = GameObject.Find (nameStones[i]).GetComponent<TextMesh> ();
			textStone.text = (int.Parse (textStone.text) + stone) + string.Empty;
		}

		textHp.text = hp + string.Empty;
		textScore.text = "0";
		isEnd = false;
	}
	
	// Update is called once per frame
	void Update () {
		textTurn.text = turn + "/" + numberRound;
		if (!isEnd) {
			if (hp <= 0) {
				isEnd = true;
				shadow.SetActive (true);
				panelLose.SetActive (true);
			} else if (turn > 0 && turn == numberRound) {
				M_ManageSpawnMonster spawn = FindObjectOfType (typeof(M_ManageSpawnMonster)) as M_ManageSpawnMonster;
				// Spawner not ready and no Monster left in the scene: the last round has spawned
				// and been cleared.
				if (!spawn.isReady && FindObjectsOfType (typeof(Monster)).Length == 0) {
					isEnd = true;
					// The score is read back from the HUD text, not from a field.
					int score = int.Parse (textScore.text);
					int star = 1;
					// Integer cross-multiplication stands in for a percentage. With totalScore
					// 500, a score of 460 gives 4600 ≥ 4500, so three stars; 300 gives 3000 ≥
					// 3000, so two; lower scores keep one.
					if (score * 10 >= totalScore * 9) {
						star = 3;
					} else if (score * 10 >= totalScore * 6) {
						star = 2;
					}
					M_Common.saveHighScore (level, score, star);
					shadow.SetActive (true);
					panelWin.SetActive (true);
					panelWin.GetComponent<PanelWinEndGame> ().setShinyStar (star);
				}
			}
		}
	}
}
