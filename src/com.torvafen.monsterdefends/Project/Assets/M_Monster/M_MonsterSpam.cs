/*
 * Builds the monster and arrow pools for one level before play begins. Start reads the level from
 * saved progress and loads that level's wave table from Resources. readJSon walks the table round
 * by round, asking AddList to grow a shared monster pool, then creates inactive arrows. Only after
 * that does the component switch itself off and turn the game scene on.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class M_MonsterSpam : MonoBehaviour {
	private string[] monstername={"BATMAN","SPARTAN","WOLF","WITCH","MINOTAURUS","DEVIL","INFERNO","DRAGON","TANKER","STONE"};
	public TextAsset monsterData,wayData;
	public List<GameObject> listMonster=new List<GameObject>();
	public GameObject monsterStack,gameScene,arrow,arrowStack,stoneStack;
	public MainGameGetData data;
	// Use this for initialization
	void Start () {
		int level=1;
		// Level stays 1 when nothing is saved; otherwise the decrypted value is split on '/' and
		// its first field is parsed as the level.
		string str = PlayerPrefs.GetString("Current",string.Empty);
		if(!str.Equals(string.Empty))
		{
			str = Encryption.Decrypt(str);
			string[] newstr = str.Split('/');
			level = int.Parse(newstr[0]);
		}

		monsterData = Resources.Load("Monster/Map"+level)as TextAsset;
		readJSon (monsterData);
		wayData = Resources.Load("Way/Way"+level)as TextAsset;

		this.gameObject.SetActive (false);
		gameScene.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void readJSon (TextAsset textAsset) {
		// The asset must hold a JSON array of objects with ROUND, PATH, TYPE and COUNT fields; any
		// other top level makes the cast null and the Count access below throws.
		List<object> deserializedres = Json.Deserialize(textAsset.text) as List<object>;
		int maxCountPath = 1;
		int count = 0;
		for(int key=0;key<deserializedres.Count;key++)
		{
			List<string> listPath = new List<string> ();
			Dictionary<string, object> obj = deserializedres[key] as Dictionary<string, object>;
			string round = obj["ROUND"].ToString ();
			string path = obj["PATH"].ToString ();
			listPath.Add (path);
			string stringLog = "R" + round;
			string name = obj["TYPE"].ToString ();
			int sumCount = int.Parse(obj["COUNT"].ToString ());
			stringLog = stringLog + "-" + sumCount;
			int newKey = key;
			// Folds consecutive entries with the same ROUND into one group: COUNT values are
			// summed, distinct PATH values are collected, and key is advanced past them.
			for(int newkey=key+1;newkey<deserializedres.Count;newkey++)
			{
				obj=deserializedres[newkey] as Dictionary<string, object>;
				if(obj["ROUND"].ToString ().Equals (round))
				{
					 path = obj["PATH"].ToString();
					if(!listPath.Contains(path))
					{
						listPath.Add(path);
					}
					stringLog = stringLog +"-"+ obj["COUNT"];
					sumCount += int.Parse(obj["COUNT"].ToString ());
					key++;
				}
				else
				{
					break;
				}
			}
			newKey=key+1;
			count = int.Parse(round);
			int specialSum = 0;
			// Peeks at the following round without moving key: its COUNT values go into specialSum
			// and round switches to it. Example: R1:3, R1:2, R2:4 asks AddList for 9 at round 2;
			// the next pass asks for 4, which adds nothing.
			if(newKey <= deserializedres.Count-1)
			{
				obj = deserializedres[newKey] as Dictionary<string, object>;
				string type = obj["TYPE"].ToString ();
				round = obj["ROUND"].ToString ();
				count = int.Parse(obj["ROUND"].ToString ());
				specialSum = int.Parse(obj["COUNT"].ToString ());
				stringLog = stringLog +"-"+ specialSum;
				if(newKey+1 <= deserializedres.Count-1){

				for(int newkey=newKey+1;newkey<deserializedres.Count;newkey++)
				{
					obj = deserializedres[newkey]as Dictionary<string, object>;
					if(obj["ROUND"].ToString().Equals(round))
					{
						specialSum += int.Parse(obj["COUNT"].ToString ());
						stringLog += "-"+ obj["COUNT"];
					}
					else
					{
						break;
					}
				}}
				count = int.Parse(obj["ROUND"].ToString ());
			}
			AddList(name,sumCount+specialSum,int.Parse (round));
			if(listPath.Count>maxCountPath)
			{
				maxCountPath=listPath.Count;
			}
		}

		// count ends as the ROUND of the last group, because the final pass has no following
		// round.
		data.numberRound = count;

		// Six arrows per path in the busiest round; an empty table still yields six, since
		// maxCountPath starts at 1.
		for(int i=0;i<maxCountPath*6;i++)
		{
			GameObject instance = Instantiate(arrow) as GameObject;
			instance.name = "Arrow";
			instance.SetActive(false);
			instance.transform.parent = arrowStack.transform;
		}
	}
	void ReadPath(TextAsset textAsset) {
		int maxpath=0; 
		Dictionary<string, object> ways =  Json.Deserialize(textAsset.text) as Dictionary<string, object>;
		for(int index=0;index<ways.Count;index++)
		{
			// Keys must run L1, L2 and so on without gaps; maxpath becomes twice the longest
			// path's point count.
			List<object> listPath =ways["L"+(index+1)] as List<object>;
			int countPoint = listPath.Count;
			if(countPoint>maxpath)
			{
				maxpath=countPoint;
			}
		}
			maxpath=maxpath*2;

		for(int i=0;i<(maxpath) ; i++)
		{
			GameObject instance = Instantiate(arrow)as GameObject;
			instance.name="Arrow";
			instance.SetActive(false);
			instance.transform.parent = arrowStack.transform;
		}
		Debug.Log("maxPoint : "+maxpath);
	}
	public void AddList(string type,int quantity,int round)
	{

		Debug.Log("Round "+round+":"+quantity);
		// Only the shortfall is created, so the pool ends at the largest quantity requested; each
		// new monster is inactive, parented to monsterStack and added to both lists.
		if(listMonster.Count < quantity)
		{
			int qt = quantity - listMonster.Count;

			for(int i=0;i<qt;i++)
			{
				GameObject instance = Instantiate(Resources.Load("Monsters/Monster")) as GameObject;
				instance.SetActive(false);
				instance.name = "Monster";
				instance.transform.parent = monsterStack.transform;
				monsterStack.GetComponent<M_MonsterStack>().listMonster.Add(instance);
				listMonster.Add(instance);
			} 
		}

	}

}
