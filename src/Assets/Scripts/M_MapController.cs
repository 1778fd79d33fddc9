/*
 * Sets up a level's monster paths and spawn rounds, then releases grouped rounds over time. Start
 * reads the saved level and difficulty, loads that level's path and round JSON from Resources,
 * fills a fixed stats table, and then parses both files. Paths become lists of points taken from
 * scene cell objects, and rounds become an ordered list. Update waits out a delay while isNewTurn
 * is set, then has CallMonster collect every consecutive entry that shares the current round
 * number.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class M_MapController : MonoBehaviour {
	public int levelMap;
	public float diff;
	private TextAsset wayInfo;
	private TextAsset roundInfo;
	private Dictionary<string, object> listLand = new Dictionary<string, object>();
	private List<Information> listRound = new List<Information>();
	private List<MonsterInfo> listMonsterInfo = new List<MonsterInfo>();
	private Dictionary<string, object> dict; 
	private List<object> list;
	private int numberWay;
	private int numberTurn;
	private int turn;
	public bool isNewTurn;
	public bool isSpawm;
	private float timeDelay;
	
	// Use this for initialization
	void Start () {
		// Level 1 is the default when nothing is saved, and diff then keeps its inspector value.
		levelMap = 1;
		string current = PlayerPrefs.GetString("Current", string.Empty);
		// The saved string is decrypted and split on '/', so "3/1.5" gives level 3 and difficulty
		// 1.5.
		if (!current.Equals(string.Empty)) {
			current = Encryption.Decrypt(current);
			string[] strings = current.Split(new char[]{'/'});
			levelMap = int.Parse(strings[0]);
			diff = float.Parse(strings[1]);
		}
		// Level 3, for example, loads "Monster/Map3" and "Way/Way3".
		roundInfo = Resources.Load("Monster/Map" + levelMap) as TextAsset;
		wayInfo = Resources.Load("Way/Way" + levelMap) as TextAsset;
		SetMonsterDetail();
		ReadLand();
		ReadRound();
	}
	
	private void ReadLand() {
		dict = Json.Deserialize(wayInfo.text) as Dictionary<string, object>;
		numberWay = dict.Count;
		for (int i = 0; i < numberWay; i++) {
			// Expects keys L1 through Ln, where n is the entry count, so a gap in the numbering
			// throws.
			List<object> vec = dict["L" + (i + 1)] as List<object>;
			List<Vector3> listVec = new List<Vector3>();
			for (int j = 0; j < vec.Count; j++) {
				Dictionary<string, object> dictT = vec[j] as Dictionary<string, object>;
				Vector3 pos = M_Common.convertCoordinatesToPosition(M_Common.convertStringToInt(dictT["x"].ToString()), M_Common.convertStringToInt(dictT["y"].ToString()), -4);
				// Points come from scene objects named like "cell2:5", so those cells must already
				// exist at Start.
				GameObject obj = GameObject.Find("cell" + dictT["x"] + ":" + dictT["y"]);
				if (obj != null) {
					// Cells that are not found are skipped, and found points are moved 0.1 toward
					// the camera on z.
					listVec.Add(obj.transform.position + new Vector3(0, 0, -0.1f));
				}
			}
			listLand.Add ("L" + (i + 1), listVec);
		}
	}
	
	/// <summary>
	/// Returns a point 1.5 units past pos1, on the side away from pos2, along the shared axis.
	/// </summary>
	private Vector3 getAdditionalPoint (Vector3 pos1, Vector3 pos2) {
		if (pos1.x == pos2.x) {
			if (pos1.y < pos2.y) {
				return pos1 - new Vector3 (0, 1.5f, 0);
			}
			return pos1 + new Vector3 (0, 1.5f, 0);
		} else {
			if (pos1.x < pos2.x) {
				return pos1 - new Vector3 (1.5f, 0, 0);
			}
			return pos1 + new Vector3 (1.5f, 0, 0);
		}
	}
	
	private void ReadRound () {
		list = Json.Deserialize(roundInfo.text) as List<object>;
		numberTurn = list.Count;
		for (int i = 0; i < list.Count; i++) {
			// This reuses the dict field, which overwrites the path data stored there earlier.
			dict = list[i] as Dictionary<string, object>;
			Information information = new Information();
			information.round = int.Parse(dict["ROUND"].ToString());
			information.type = dict["TYPE"].ToString();
			information.quantity = int.Parse(dict["COUNT"].ToString());
			information.delayTime = float.Parse(dict["SPAWN"].ToString());
			information.healthMod = float.Parse(dict["HEALTHMOD"].ToString());
			information.path = dict["PATH"].ToString();
			information.mutations = int.Parse(dict["MUTATIONS"].ToString());
			listRound.Add(information);
		}
	}
	
	private void SetMonsterDetail () {
		listMonsterInfo.Add (new MonsterInfo ("BATMAN", 100, 1.2f, 10, "E04"));
		listMonsterInfo.Add (new MonsterInfo ("DEVIL", 180, 1.2f, 18, "E00"));
		listMonsterInfo.Add (new MonsterInfo ("DRAGON", 200, 1.2f, 20, "E00"));
		listMonsterInfo.Add (new MonsterInfo ("INFERNO", 210, 1.2f, 22, "E01"));
		listMonsterInfo.Add (new MonsterInfo ("MINORAURUS", 250, 1.0f, 20, "E02"));
		listMonsterInfo.Add (new MonsterInfo ("SPARTAN", 230, 0.8f, 12, "E03"));
		listMonsterInfo.Add (new MonsterInfo ("STONE", 300, 1.0f, 26, "E01"));
		listMonsterInfo.Add (new MonsterInfo ("TANKER", 290, 1.2f, 24, "E07"));
		listMonsterInfo.Add (new MonsterInfo ("WITCH", 180, 1.0f, 18, "E09"));
		listMonsterInfo.Add (new MonsterInfo ("WOLF", 200, 1.4f, 15, "E05"));
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown runs only while isNewTurn is set, and the flag is cleared once the delay
		// ends.
		if (isNewTurn) {
			if (timeDelay > 0) {
				timeDelay -= Time.deltaTime;
			}else{
				if (turn < numberTurn)
				{
					CallMonster ();
				}
				isNewTurn = false;
			}
		}
	}
	
	private void CallMonster () {
		List<Information> temp = new List<Information> ();
		List<object> point = new List<object> ();
		temp.Add (listRound [turn]);
		if (turn+1 < listRound.Count) {
			// With rounds [1,1,2] and turn 0, temp holds entries 0 and 1, and turn ends on 1, the
			// last entry of the group.
			while (turn+1 < listRound.Count && listRound[turn].round == listRound[turn+1].round){
				temp.Add (listRound [turn+1]);
				turn++;
			}
		}
	}
	
	/// <summary>
	/// Holds one row of the round JSON: the monster type, count, spawn delay, health modifier, path
	/// name and mutation count.
	/// </summary>
	public class Information : MonoBehaviour {
		public int round;
		public string type;
		public int quantity;
		public float delayTime;
		public float healthMod;
		public string path;
		public int mutations;
		
		public Information () {
			round = 0;
			type = string.Empty;
			quantity = 0;
			delayTime = 0;
			healthMod = 0;
			path = string.Empty;
			mutations = 0;
		}
	}
	
	/// <summary>
	/// Base stats for one monster type, passed in the order name, health, speed, score and sound
	/// code.
	/// </summary>
	public class MonsterInfo {
		public string name;
		public float health;
		public float speed;
		public int score;
		public string sound;
		
		public  MonsterInfo (string n, float h, float s, int sc, string snd) {
			name = n;
			health = h;
			score = sc;
			speed = s;
			sound = snd;
		}
	}
	
}
