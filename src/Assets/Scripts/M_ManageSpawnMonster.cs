/*
 * Drives monster waves for one level. Start reads the saved level and difficulty, loads that
 * level's path and wave JSON, and builds the stat table. Update first counts down the opening
 * delay, then readyCallMonster gathers all entries sharing a round, shows their paths through
 * M_LineArrow and arms per-entry arrays. Update then spawns each entry's monsters with speed-based
 * gaps and, once every entry is exhausted, advances turn and shows the spawn button after 2 s.
 * born reuses an inactive pooled monster or creates one, and getPointInMap turns a path into world
 * positions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class M_ManageSpawnMonster : MonoBehaviour {
	public GameObject buttonControlSpawn;
	public List<Information> informations;
	public GameObject direc;
	private TextAsset infoAboutMap;
	private TextAsset way;
	private Dictionary<string, object> listWays;
	public bool isDone;
	private float delaytime;
	private int tempNum;
	public bool[] isBorn;
	public string[] nameMonster;
	public int[] quantityMonster;
	public float[] delayPerUnitTime;
	public string[] pathWay;
	public int turn;
	public bool isReady;
	private int count;
	public List<GameObject> pointInMapToMove;
	public MainGameGetData getMainData;
	public int levelMap;
	public float diff;
	public int countMutation;
	public GameObject monsterStack;
	private GameObject monsters;
	private MNG_WorldController1 controller;
	public int numberTurn;
	public List<MonsterInfo> listMonsterInfo = new List<MonsterInfo> ();
	public GameObject monsterPrefab;
	public GameObject arrow;
	public GameObject direct;
	private bool nextRound;
	
	/// <summary>
	/// Expects a JSON array of objects with ROUND, TYPE, COUNT, SPAWN, HEALTHMOD, PATH and
	/// MUTATIONS; a missing key or bad number throws, and an empty array fails at informations[0].
	/// numberTurn counts entries, not rounds. Setting isDone starts the opening countdown in
	/// Update.
	/// </summary>
	void readJSon (TextAsset textAsset) {
		List<object> data = Json.Deserialize (textAsset.text) as List<object>;
		numberTurn = data.Count;
		for (int i = 0; i < data.Count; i++) {
			Dictionary<string, object> dict = (data [i] as Dictionary<string, object>);
			Information information = new Information ();
			information.round = int.Parse (dict ["ROUND"].ToString ());
			information.type = dict ["TYPE"].ToString ();
			information.quantity = int.Parse (dict ["COUNT"].ToString ());
			information.delayTime = float.Parse (dict ["SPAWN"].ToString ());
			information.healthMod = float.Parse (dict ["HEALTHMOD"].ToString ());
			information.path = dict ["PATH"].ToString ();
			information.mutations = int.Parse (dict ["MUTATIONS"].ToString ());
			informations.Add (information);
		}
		delaytime = informations [0].delayTime;
		isDone = true;
		isReady = false;
	}
	
	
	/// <summary>
	/// Way JSON is an object mapping path names to point lists; it then parses the wave file, so
	/// infoAboutMap must already be loaded.
	/// </summary>
	public void readJsonWay (TextAsset textA) {
		string jsonString = textA.text;
		listWays = Json.Deserialize(jsonString) as Dictionary<string, object>;
		Debug.Log (listWays.Count);
		readJSon (infoAboutMap);
	}
	
	// Use this for initialization
	void Start () {
		controller = (MNG_WorldController1)FindObjectOfType(typeof(MNG_WorldController1));
		levelMap = 1;
		// The decrypted value is split on '/': "3/1.5" gives level 3 and difficulty 1.5. Without a
		// saved value, level is 1 and diff keeps its inspector value.
		string current = PlayerPrefs.GetString("Current", string.Empty);
		if (!current.Equals(string.Empty)) {
			current = Encryption.Decrypt(current);
			string[] strings = current.Split(new char[]{'/'});
			levelMap = int.Parse(strings[0]);
			diff = float.Parse(strings[1]);
		}
		count = 0;
		isBorn = null;
		tempNum = 0;
		isDone = false;
		// For level 2 these load Monster/Map2 and Way/Way2.
		infoAboutMap = Resources.Load ("Monster/Map" + levelMap) as TextAsset;
		way = Resources.Load ("Way/Way" + levelMap) as TextAsset;
		readJsonWay (way);
		turn = 0;
		// Name, health, speed, score, sound; born matches the name against each entry's TYPE.
		listMonsterInfo.Add (new MonsterInfo ("BATMAN", 100, 1.2f, 10, 8));
		listMonsterInfo.Add (new MonsterInfo ("DEVIL", 180, 1.2f, 18, 4));
		listMonsterInfo.Add (new MonsterInfo ("DRAGON", 200, 1.2f, 20, 4));
		listMonsterInfo.Add (new MonsterInfo ("INFERNO", 210, 1.2f, 22, 5));
		listMonsterInfo.Add (new MonsterInfo ("MINOTAURUS", 250, 1.0f, 20, 6));
		listMonsterInfo.Add (new MonsterInfo ("SPARTAN", 230, 0.8f, 12, 7));
		listMonsterInfo.Add (new MonsterInfo ("STONE", 300, 1.0f, 26, 5));
		listMonsterInfo.Add (new MonsterInfo ("TANKER", 290, 1.2f, 24, 11));
		listMonsterInfo.Add (new MonsterInfo ("WITCH", 180, 1.0f, 18, 13));
		listMonsterInfo.Add (new MonsterInfo ("WOLF", 200, 1.4f, 15, 9));
	}
	
	// Update is called once per frame
	void Update () {
		if (isDone) {
			if (delaytime > 0) {
				delaytime-=Time.deltaTime;
			}
			else {
				// isDone is set only by readJSon here, so each time it is set at most one group is
				// prepared.
				if (turn < numberTurn)
				{
					readyCallMonster();
				}
				isDone = false;
			}
		}
		
		if (isReady) {
			// count is rebuilt each frame from entries with nothing left. Exhausted entries stay
			// exhausted, so it reaches isBorn.Length on the first frame after the last spawn.
			count = 0;
			for (int i = 0; i < isBorn.Length; i++) {
				if (isBorn[i]) {
					if (quantityMonster[i] > 0) {
						if (delayPerUnitTime[i] > 0) {
							delayPerUnitTime[i] -= Time.deltaTime;
						}else{
							GameObject monster = born (nameMonster[i], pathWay[i]);
							// Raises MainGameGetData's turn once per group, on its first spawn.
							if (nextRound) {
								getMainData.turn++;
								nextRound = false;
							}
							quantityMonster[i]--;
							// Speed is already halved in born, so BATMAN's 1.2 becomes 0.6 and the
							// next gap is 2.5 s.
							delayPerUnitTime[i] = 1.5f / monster.GetComponent<Monster>().speed;
						}
					}else{
						count++;
						if (count == isBorn.Length) {
							isReady = false;
							count = 0;
							if (turn < numberTurn)
							{
								turn++;
								StartCoroutine(setVisibleButton());
							}
						}
					}
				}
			}
		}
	}
	
	IEnumerator setVisibleButton () {
		yield return new WaitForSeconds(2);
		buttonControlSpawn.SetActive(true);
	}
	
	/// <summary>
	/// Collects entries from turn onward while ROUND matches, leaving turn on the group's last
	/// entry; Update's turn++ then moves past it. E.g. rounds 1,1,2 with turn 0 take entries 0 and
	/// 1 and leave turn at 1. i and turn rise together, so the bound keeps turn+1 in range.
	/// </summary>
	void readyCallMonster () {
		List<Information> temp = new List<Information> ();
		List<object> point = new List<object> ();
		temp.Add (informations [turn]);
		for (int i = turn; i < informations.Count-1; i++) {
			if (informations[turn].round == informations[turn+1].round) {
				temp.Add (informations [turn+1]);
				turn++;
			}else{
				break;
			}
		}
		
		nameMonster = new string[temp.Count];
		quantityMonster = new int[temp.Count];
		isBorn = new bool[temp.Count];
		delayPerUnitTime = new float[temp.Count];
		pathWay = new string[temp.Count];
		for (int i = 0; i < temp.Count; i++) {
			nameMonster [i] = temp [i].type;
			quantityMonster [i] = temp [i].quantity;
			isBorn [i] = true;
			delayPerUnitTime [i] = 1.5f;
			pathWay [i] = temp [i].path;
			// Overwritten per entry, so countMutation ends with the last entry's value and is
			// shared by the whole group; M_Direction likewise gets the last entry's path.
			countMutation = temp [i].mutations;
			direc.GetComponent<M_Direction>().listPoints = listWays[temp[i].path] as List<object>;
			// Only the first occurrence of a path adds points; with paths A, B, A the third entry
			// finds index 0 and is skipped.
			if (System.Array.IndexOf (pathWay, pathWay [i]) == i) {
				point.Add (getPointInMap (listWays [temp [i].path] as List<object>));
			}
		}
		// Paths are set before activation; M_LineArrow's OnEnable then makes its next FixedUpdate
		// reserve arrows for them.
		direct.GetComponent<M_LineArrow>().ways = point;
		direct.SetActive(true);
		isReady = true;
		nextRound = true;
	}
	
	
	
	/// <summary>
	/// Takes the first inactive pooled monster, or instantiates one under monsterStack and adds it
	/// to the pool list, then resets its flags, animator and stats.
	/// </summary>
	GameObject born (string nameMonster, string way) {
		GameObject[] arrayMonsters = GameObject.Find("ArrayMonster").GetComponent<M_ArrayMonster>().monsters;
		GameObject monster = null;
		GameObject monsterTemp = null; 
		List<GameObject> monstersTemp = monsterStack.GetComponent<M_MonsterStack>().listMonster;
		for (int i = 0; i < monstersTemp.Count; i++) {
			if (!monstersTemp[i].activeInHierarchy) {
				monsterTemp = monstersTemp[i];
				monsterStack.GetComponent<M_MonsterStack>().Shuffe();
				break;
			}
		}
		if (monsterTemp == null) {
			monsterTemp = Instantiate(monsterPrefab) as GameObject;
			monsterTemp.transform.parent = monsterStack.transform;
			monstersTemp.Add(monsterTemp);
		}
		if (monsterTemp != null) {
			monsterTemp.name = nameMonster;
			Monster monsterScript = monsterTemp.GetComponent<Monster>();
			monsterScript.isMutations = false;
			monsterScript.isFlag = true;
			monsterTemp.GetComponent<Animator> ().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController> ("Animator/" + nameMonster);
			// Score and health scale by diff, speed is halved, and totalScore gets the unscaled
			// score; DEVIL at diff 1.5 gives score 27, health 270, speed 0.6, total +18. An
			// unknown name leaves the pooled object's old stats.
			for (int i = 0; i < listMonsterInfo.Count; i++) {
				if(listMonsterInfo[i].name == nameMonster) {
					monsterScript.score = (int)(listMonsterInfo[i].score*diff);
					monsterScript.health = listMonsterInfo[i].health * diff;
					monsterScript.speed = listMonsterInfo[i].speed * 0.5f;
					getMainData.totalScore += listMonsterInfo[i].score;
					monsterTemp.GetComponent<Monster>().idSound = listMonsterInfo[i].sound;
					break;
				}
			}
			monsterTemp.SetActive(true);
			monsterScript.listPosition = listWays [way] as List<object>;
			monsterScript.listPointToWay = getPointInMap(monsterScript.listPosition);
			// Range excludes 5, so about one spawn in five mutates while countMutation lasts.
			int random = Random.Range (0, 5);
			if (random == 0 && countMutation > 0) {
				monsterScript.isMutations = true;
				countMutation--;
			}
		}
		return monsterTemp;
		
	}
	
	//Set coordinates of point in world
	public List<Vector3> getPointInMap (List<object> vecs) {
		List<Vector3> pointInMapToMove = new List<Vector3>();
		GameObject map = GameObject.Find ("Map");
		MNG_ZoomController zoomController = (MNG_ZoomController)FindObjectOfType (typeof(MNG_ZoomController));
		MNG_WorldController1 worldController = (MNG_WorldController1)FindObjectOfType (typeof(MNG_WorldController1));		
		for (int j = 0; j < vecs.Count; j++) {
			Dictionary<string, object> dict = vecs [j] as Dictionary<string, object>;
			Vector3 pos = M_Common.convertCoordinatesToPosition (M_Common.convertStringToInt (dict ["x"].ToString ()), M_Common.convertStringToInt (dict ["y"].ToString ()), -4);
			GameObject obj = GameObject.Find("cell" + dict ["x"] + ":" + dict ["y"]);
			if (obj != null) {
				pointInMapToMove.Add(obj.transform.position + new Vector3 (0, 0, 0.1f));
			}
		}
		
		Vector3 firstPoint = getAdditionalPoint (pointInMapToMove [0], pointInMapToMove [1]);
		Vector3 endPoint = getAdditionalPoint (pointInMapToMove [pointInMapToMove.Count - 1], pointInMapToMove [pointInMapToMove.Count - 2]);
		
		pointInMapToMove.Insert (0, firstPoint);
		pointInMapToMove.Add (endPoint);
		
		return pointInMapToMove;
	}
	
	/// <summary>
	/// Returns a point 1.5 units from pos1 on the side away from pos2; pos1 (0,0) and pos2 (0,3)
	/// give (0,-1.5).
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
}
