/*
 * Writes two save-data tables to PlayerPrefs when their keys are empty. One is a list of 15 map
 * records, each with a name and a score and star count that start at zero. The other is a list of
 * 39 achievement records, each with a title, a description, a gold reward and two 0/1 flags. Each
 * table is written as a JSON-style array, switched to double quotes, encrypted with
 * Encryption.Encrypt and saved under its own key. Doing this in Awake stores the tables before
 * other objects' Start methods run. A key that already holds a value is left unchanged.
 */
using UnityEngine;

public class DataNameMapAndAchivement : MonoBehaviour {

	/// <summary>
	/// Holds the raw "NameMaps" value. After seeding it is the plain JSON text; otherwise it is the
	/// stored string as read, and it is not decrypted here.
	/// </summary>
	string nameMaps;
	/// <summary>
	/// Holds the raw "Achivements" value, handled the same way as nameMaps.
	/// </summary>
	string achivements;

	void Awake () 
	{
		// With the empty-string default, a missing key and a key stored as empty look the same, so
		// both cases trigger seeding.
		nameMaps = PlayerPrefs.GetString ("NameMaps", string.Empty);

		if(nameMaps.Equals(string.Empty))
		{
			// Single quotes keep the literal free of escaped double quotes. They are converted
			// before saving, and the order of maps in the array is the order written here.
			nameMaps ="[{'Map':'VALLEY OF BEGIN','Score':0,'Star':0},{'Map':'TRAIL FOREST','Score':0,'Star':0},{'Map':'MYSTERIOUS RUINS','Score':0,'Star':0},{'Map':'LABYRINTH OF TREES','Score':0,'Star':0},{'Map':'ROAD OF SNAKE','Score':0,'Star':0},{'Map':'CROSSROAD OF DEATH','Score':0,'Star':0},{'Map':'WHITE LANDS','Score':0,'Star':0},{'Map':'FROZEN LAKE','Score':0,'Star':0},{'Map':'SNOWY MOUNTAIN','Score':0,'Star':0},{'Map':'MOUTH OF MONSTER','Score':0,'Star':0},{'Map':'DESERT OF DECAY','Score':0,'Star':0},{'Map':'FLOW OF GROUND','Score':0,'Star':0},{'Map':'DRYLANDS','Score':0,'Star':0},{'Map':'GRAND CANYON','Score':0,'Star':0},{'Map':'HELL FINAL','Score':0,'Star':0}]";
			
			// Logs the single-quoted form, because the quote swap happens on the next line.
			Debug.Log(nameMaps);
			// Turns every apostrophe into a double quote to make valid JSON. An apostrophe inside
			// a name or description would also be turned into a quote, so entries must not contain
			// one.
			nameMaps = nameMaps.Replace('\'','"');
			// Only the encrypted form is stored, so code that reads this key has to decrypt it
			// before parsing.
			PlayerPrefs.SetString("NameMaps",Encryption.Encrypt(nameMaps));
			// Writes to disk at once, so the seed is kept even if the app stops before PlayerPrefs
			// saves by itself.
			PlayerPrefs.Save();
		}

		achivements = PlayerPrefs.GetString ("Achivements", string.Empty);
		// This check is separate from the map check, so either table is seeded alone when only its
		// key is empty.
		if (achivements.Equals (string.Empty)) {
			// Rewards are strings ending in G, such as "10G", not numbers. IsCompleted and
			// IsReceived start at 0 in every entry.
			achivements ="[{'Achi':'First blood','Content':'Kill the first monster','Reward':'10G','IsCompleted':0,'IsReceived':0},{'Achi':'Try the dangerous','Content':'Calls out the monster in advance 10 times in one level','Reward':'50G','IsCompleted':0,'IsReceived':0},{'Achi':'Legion Commander','Content':'Calls out all the monster in advance in one level','Reward':'100G','IsCompleted':0,'IsReceived':0},{'Achi':'Constructor','Content':'Compose over 10 element towers','Reward':'10G','IsCompleted':0,'IsReceived':0},{'Achi':'Summoner','Content':'Compose over 50 element towers','Reward':'100G','IsCompleted':0,'IsReceived':0},{'Achi':'Innovators','Content':'Compose over 100 element towers','Reward':'500G','IsCompleted':0,'IsReceived':0},{'Achi':'Bounty Hunter','Content':'Kill 1000 monsters','Reward':'200G','IsCompleted':0,'IsReceived':0},{'Achi':'Demon Hunter','Content':'Kill 5000 monsters','Reward':'1000G','IsCompleted':0,'IsReceived':0},{'Achi':'Monster Hunter','Content':'Kill 10000 monsters','Reward':'2000G','IsCompleted':0,'IsReceived':0},{'Achi':'Demolition Expert','Content':'Use 10 Gems to create weather effect','Reward':'10G','IsCompleted':0,'IsReceived':0},{'Achi':'Terminator Expert','Content':'Use 50 Gems to create weather effect','Reward':'100G','IsCompleted':0,'IsReceived':0},{'Achi':'Destroyer Expert','Content':'Use 100 Gems to create weather effect','Reward':'200G','IsCompleted':0,'IsReceived':0},{'Achi':'Special Force ','Content':'Get 10 stars in all finished levels ','Reward':'100G','IsCompleted':0,'IsReceived':0},{'Achi':'Elite Force ','Content':'Get 25 stars in all finished levels ','Reward':'500G','IsCompleted':0,'IsReceived':0},{'Achi':'Legendary Force','Content':'Get 40 stars in all finished levels ','Reward':'2000G','IsCompleted':0,'IsReceived':0},{'Achi':'Defender','Content':'Pass the level 5','Reward':'1000G','IsCompleted':0,'IsReceived':0},{'Achi':'Protector','Content':'Pass the level 10','Reward':'2000G','IsCompleted':0,'IsReceived':0},{'Achi':'Guardian','Content':'Pass the level 15','Reward':'3000G','IsCompleted':0,'IsReceived':0},{'Achi':'Lord of Destruction','Content':'Demolition 25 towers in one level','Reward':'100G','IsCompleted':0,'IsReceived':0},{'Achi':'As Spellbook','Content':'Compose all 10 types of tower one level','Reward':'100G','IsCompleted':0,'IsReceived':0},{'Achi':'Limit of Creation','Content':'Compose 25 Towers in one level','Reward':'200G','IsCompleted':0,'IsReceived':0},{'Achi':'Great Achitect','Content':'Leave more than 10 towers to compose','Reward':'200G','IsCompleted':0,'IsReceived':0},{'Achi':'The last hope','Content':'Finish a level with over 1 gem left','Reward':'10G','IsCompleted':0,'IsReceived':0},{'Achi':'Tactical Surprise','Content':'Finish a level with over 10 gems left','Reward':'100G','IsCompleted':0,'IsReceived':0},{'Achi':'Nothing impossible','Content':'Finish a level with over 20 gems left','Reward':'200G','IsCompleted':0,'IsReceived':0},{'Achi':'The Power of Thunder','Content':'Compose the Thunder Tower first time','Reward':'10G','IsCompleted':0,'IsReceived':0},{'Achi':'The Coldness of Ice','Content':'Compose the Frozen Tower first time','Reward':'10G','IsCompleted':0,'IsReceived':0},{'Achi':'The Heat of Fire','Content':'Compose the Volcano Tower first time','Reward':'10G','IsCompleted':0,'IsReceived':0},{'Achi':'Master of Thunder','Content':'Kill 2000 monster with Type of Thunder Tower ','Reward':'500G','IsCompleted':0,'IsReceived':0},{'Achi':'Master of Ice','Content':'Kill 2000 monster with Type of  Ice Tower','Reward':'500G','IsCompleted':0,'IsReceived':0},{'Achi':'Master of Fire','Content':'Kill 2000 monster with Type of Fire Tower','Reward':'500G','IsCompleted':0,'IsReceived':0},{'Achi':'Master of Chaos','Content':'Kill 2000 monster with Chaos Tower','Reward':'500G','IsCompleted':0,'IsReceived':0},{'Achi':'Immortal Flame','Content':'Upgrade all Type of Fire Tower to max level with gold','Reward':'10000G','IsCompleted':0,'IsReceived':0},{'Achi':'Power of Olympus','Content':'Upgrade all Type of Thunder Tower to max level with gold','Reward':'10000G','IsCompleted':0,'IsReceived':0},{'Achi':'Mysterious of Sea','Content':'Upgrade all Type of Ice Tower to max level with gold','Reward':'10000G','IsCompleted':0,'IsReceived':0},{'Achi':'King of Gods','Content':'Upgrade all tower to max level with gold','Reward':'10000G','IsCompleted':0,'IsReceived':0},{'Achi':'Too Easy, right ?','Content':'Finish all level with difficult level set to easy','Reward':'10000G','IsCompleted':0,'IsReceived':0},{'Achi':'Also Normal','Content':'Finish all level with difficult level set to normal','Reward':'15000G','IsCompleted':0,'IsReceived':0},{'Achi':'Yeh, Most Difficult!','Content':'Finish all level with difficult level set to hard','Reward':'20000G','IsCompleted':0,'IsReceived':0}]";
			achivements = achivements.Replace ('\'', '"');
			// Encrypted and saved the same way as the map list.
			PlayerPrefs.SetString ("Achivements", Encryption.Encrypt (achivements));
			PlayerPrefs.Save ();
		}
	}
	
	void Start () 
	{
	}
}
