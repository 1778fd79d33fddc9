/*
 * Stores and reads the player's saved game data through PlayerPrefs, and maps grid coordinates to
 * world positions for the main camera. Every save routine follows the same path: read a
 * PlayerPrefs string, fall back to a built-in JSON literal when the key is empty or absent,
 * otherwise pass it through Encryption.Decrypt, parse it with MiniJSON, change one field, then
 * serialize, Encryption.Encrypt and save the whole structure back under the same key. Four keys
 * are used: DataTower holds a power and range per tower, DataInformation holds health, stone and
 * autopick counters, NameMaps holds a best score and star count per level, and Achivements holds
 * the achievement list with completion and reward flags. The two value getters and
 * contentAllAchivement never write the default back, so a key stays empty until a routine that
 * saves runs on it.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Every member is static, so callers use the class name directly and nothing here depends on a
/// component instance being in a scene.
/// </summary>
public class M_Common : MonoBehaviour {

	/// <summary>
	/// Builds the integer left to right. Each character is taken as a decimal digit by its offset
	/// from '0', and the running total is multiplied by 10 before the digit is added. For "407":
	/// 0*10+4 = 4, then 4*10+0 = 40, then 40*10+7 = 407. An empty string returns 0. Input is
	/// expected to hold only the characters '0' to '9'.
	/// </summary>
	public static int convertStringToInt(string value){
		int rs = 0;
		for (int i= 0 ; i < value.Length ; i++)
		{
			char c = value[i];
			rs = 10*rs + (c - '0');
		}
		return rs;
	}

	/// <summary>
	/// Maps a cell of a 25-column by 15-row grid that fills the camera view to the world position
	/// of that cell's centre, with z passed through. Example with orthographicSize 5 on a 1920x1080
	/// screen: height 10, width 17.78, cell 0.711 by 0.667. Cell (0,0) gives x = 0 - (8.889 -
	/// 0.356) = -8.533 and y = 0 - (5 - 0.333) = -4.667, the centre of the bottom-left cell; cell
	/// (24,14) gives x = 8.533 and y = 4.667.
	/// </summary>
	public static Vector3 convertCoordinatesToPosition(int x, int y, int z)
	{
		// Camera.main must find a camera tagged MainCamera, and it must be orthographic for this
		// size to mean anything. orthographicSize is half the visible height in world units, so
		// doubling it gives the full height.
		float height = 2f * Camera.main.orthographicSize;

		// The cast to float comes before the division so the aspect ratio keeps its fraction;
		// integer division of 1920 by 1080 would give 1 and a square view.
		float width = (float) Screen.width / Screen.height * height;
		// The view is split into 25 equal columns and 15 equal rows, so a cell is only square when
		// the screen aspect is 25:15.
		float unitWidth = width / 25;
		float unitHeigth = height / 15;
		Vector3 vecLevel = new Vector3(0f,0f,0f);
		vecLevel.x =  x * unitWidth;
		vecLevel.y =  y * unitHeigth;
		// Moves the origin from the view centre to the centre of the bottom-left cell. The result
		// is measured from the world origin and does not add the camera's position, so it lines up
		// with the view only while the camera is centred on the origin.
		vecLevel.x -= width/2 - unitWidth/2;
		vecLevel.y -= height/2 - unitHeigth/2;
		// z is copied unchanged, so the caller chooses the draw depth.
		vecLevel.z =  z;

		return vecLevel;
	}
	
	/// <summary>
	/// Same mapping as the integer overload, but it takes a Vector3 so fractional cell coordinates
	/// are allowed, for example (0.5, 0) lands halfway between the first two column centres. The
	/// input z is ignored.
	/// </summary>
	public static Vector3 convertCoordinatesToPosition(Vector3 vec)
	{

		float height = 2f * Camera.main.orthographicSize;

		float width = (float) Screen.width / Screen.height * height;
		float unitWidth = width / 25;
		float unitHeigth = height / 15;
		Vector3 vecLevel = new Vector3(0f,0f,0f);
		vecLevel.x =  vec.x * unitWidth;
		vecLevel.y =  vec.y * unitHeigth;
		vecLevel.x -= width/2 - unitWidth/2;
		vecLevel.y -= height/2 - unitHeigth/2;
		vecLevel.z =  -4; // with z = -4
		return vecLevel;
	

	}

	/// <summary>
	/// Returns one integer field of one tower from the DataTower save. The tower name selects an
	/// entry, and the value name selects a field inside it, such as power or range. Nothing is
	/// written, so calling it on a fresh save returns 0 and leaves the key empty.
	/// </summary>
	public static int getDataValueTower(string nameTower, string nameValue){
		Debug.Log (nameTower);
		string data = PlayerPrefs.GetString("DataTower",string.Empty);
		if(data == string.Empty){
			// Default table used only in memory when nothing has been saved: ten towers, each with
			// power and range set to 0.
			data = "{\"IceTower\":{\"power\":0,\"range\":0},\"NovaTower\":{\"power\":0,\"range\":0},\"ThunderTower\":{\"power\":0,\"range\":0},\"SparkTower\":{\"power\":0,\"range\":0},\"FrozenTower\":{\"power\":0,\"range\":0},\"FlameTower\":{\"power\":0,\"range\":0},\"FlashTower\":{\"power\":0,\"range\":0},\"LightTower\":{\"power\":0,\"range\":0},\"ChaosTower\":{\"power\":0,\"range\":0},\"VolcanoTower\":{\"power\":0,\"range\":0}}";
		}else{
			// A stored value is expected to be encrypted; the default literal above is plain JSON
			// and skips this step.
			data = Encryption.Decrypt(data);
		}
		print ("detail"+data);
		// The top-level JSON object becomes a dictionary keyed by tower name, each value being a
		// nested dictionary of that tower's fields.
		Dictionary<string, object> dict = Json.Deserialize(data) as Dictionary<string, object>;

		// A tower name that is not a key in the saved table makes the dictionary indexer throw
		// KeyNotFoundException.
		Dictionary<string, object> dictionary = dict[nameTower] as Dictionary<string , object>;
		
		// The value goes through ToString and int.Parse so the same line reads both the integer
		// type the parser produces for a JSON number and the int that changeDataTower assigns. An
		// unknown field name throws here.
		return int.Parse(dictionary[nameValue].ToString());
	}

	/// <summary>
	/// Read-modify-write of one tower field. On a fresh save the whole default table is persisted
	/// with the one field changed: changeDataTower("IceTower", "power", 3) stores all ten towers,
	/// with IceTower power 3 and every other field 0. Later calls start from the decrypted stored
	/// table, so earlier changes are kept.
	/// </summary>
	public static void changeDataTower(string nameTower, string nameValue, int value){
		string data = PlayerPrefs.GetString("DataTower",string.Empty);
		if(data == string.Empty){
			data = "{\"IceTower\":{\"power\":0,\"range\":0},\"NovaTower\":{\"power\":0,\"range\":0},\"ThunderTower\":{\"power\":0,\"range\":0},\"SparkTower\":{\"power\":0,\"range\":0},\"FrozenTower\":{\"power\":0,\"range\":0},\"FlameTower\":{\"power\":0,\"range\":0},\"FlashTower\":{\"power\":0,\"range\":0},\"LightTower\":{\"power\":0,\"range\":0},\"ChaosTower\":{\"power\":0,\"range\":0},\"VolcanoTower\":{\"power\":0,\"range\":0}}";
		}
		else{
			data = Encryption.Decrypt(data);
		}


		Dictionary<string, object> dict = Json.Deserialize(data) as Dictionary<string, object>;
		Dictionary<string, object> dictionary = dict[nameTower] as Dictionary<string , object>;
		// The field is overwritten whatever its previous value; a field name the tower does not
		// yet have is added to that tower's entry by the dictionary indexer. An unknown tower name
		// still throws at the line above.
		dictionary[nameValue] = value;
		string newString = Json.Serialize (dict);
		
		// The full table is re-serialized and encrypted under the same key, and PlayerPrefs.Save
		// flushes it to disk at once instead of waiting for the application to quit.
		PlayerPrefs.SetString("DataTower",Encryption.Encrypt(newString));
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Reads one counter from the DataInformation save, a flat JSON object with health, stone and
	/// autopick. On a fresh save every counter reads 0 and nothing is written. A name that is not
	/// in the object throws KeyNotFoundException.
	/// </summary>
	public static int getDataValueHealthStoneAutoPick(string nameValue){
		string data = PlayerPrefs.GetString("DataInformation",string.Empty);
		if(data == string.Empty){
			data = "{\"health\":0,\"stone\":0,\"autopick\":0}";
		}else{
			data = Encryption.Decrypt(data);
		}

		Dictionary<string, object> dict = Json.Deserialize(data) as Dictionary<string, object>;

		int result = int.Parse(dict[nameValue].ToString());
		return result;
	}
	
	/// <summary>
	/// Sets one counter in DataInformation and saves the whole object. The value replaces the old
	/// one, so adding to a counter means reading it first: with stone at 5,
	/// changeDataHealthStoneAutoPick("stone", 5 + 2) stores 7. A name not in the object is added as
	/// a new field rather than rejected.
	/// </summary>
	public static void  changeDataHealthStoneAutoPick(string nameValue, int value){
		string data = PlayerPrefs.GetString("DataInformation",string.Empty);
		if(data == string.Empty){
			data = "{\"health\":0,\"stone\":0,\"autopick\":0}";
		}
		else{
			data = Encryption.Decrypt(data);
		}
		Dictionary<string, object> dict = Json.Deserialize(data) as Dictionary<string, object>;

		dict[nameValue] = value;

		string newString = Json.Serialize (dict);
		
		PlayerPrefs.SetString("DataInformation",Encryption.Encrypt(newString));
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Records a level result in NameMaps, keeping the best score and the best star count for that
	/// level. level is 1-based: level 2 updates the second entry. Example from the default list:
	/// saveHighScore(2, 50, 2) turns TRAIL FOREST from 0/0 into 50/2; a later call with score 40
	/// and 3 stars keeps 50 and raises the stars to 3.
	/// </summary>
	public static void saveHighScore(int level, int score, int star){
		string data = PlayerPrefs.GetString("NameMaps",string.Empty);

		if(data.Equals(string.Empty)){
			// Default list of 15 maps in play order, each with a name, a score and a star count.
			// The first entry starts at score 90 with 3 stars; the rest start at 0.
			data = "[{\"Map\":\"VALLEY OF BEGIN\",\"Score\":90,\"Star\":3},{\"Map\":\"TRAIL FOREST\",\"Score\":0,\"Star\":0},{\"Map\":\"MYSTERIOUS RUINS\",\"Score\":0,\"Star\":0},{\"Map\":\"LABYRINTH OF TREES\",\"Score\":0,\"Star\":0},{\"Map\":\"ROAD OF SNAKE\",\"Score\":0,\"Star\":0},{\"Map\":\"CROSSROAD OF DEATH\",\"Score\":0,\"Star\":0},{\"Map\":\"WHITE LANDS\",\"Score\":0,\"Star\":0},{\"Map\":\"FROZEN LAKE\",\"Score\":0,\"Star\":0},{\"Map\":\"SNOWY MOUNTAIN\",\"Score\":0,\"Star\":0},{\"Map\":\"MOUTH OF MONSTER\",\"Score\":0,\"Star\":0},{\"Map\":\"DESERT OF DECAY\",\"Score\":0,\"Star\":0},{\"Map\":\"FLOW OF GROUND\",\"Score\":0,\"Star\":0},{\"Map\":\"DRYLANDS\",\"Score\":0,\"Star\":0},{\"Map\":\"GRAND CANYON\",\"Score\":0,\"Star\":0},{\"Map\":\"HELL FINAL\",\"Score\":0,\"Star\":0}]";
		}
		else{
			data = Encryption.Decrypt(data);
		}
		Debug.Log(data);

		var rs = Json.Deserialize(data) as List<object>;
		// The loop only locates index level-1. A level below 1 or above the list length matches no
		// entry, so nothing is changed or saved, and on a fresh save the default stays unsaved.
		for(int i = 0;i < rs.Count;i++)  
		{
			if(i == level-1){
				var dict = rs[i] as Dictionary<string , object>;

				// Each stored number goes through ToString and int.Parse so the comparison works
				// whether it holds the parser's integer type or an int assigned by an earlier
				// call.
				string currentScore = dict["Score"].ToString();

				// Only a strictly higher score replaces the stored one; an equal score leaves it
				// as is.
				if(score > int.Parse (currentScore)){
					dict["Score"] = score;
				}

				string currentStar = dict["Star"].ToString();
				
				// Stars are compared on their own, so a lower score with more stars still raises
				// the star count: level 1 with 120 points and 2 stars stores score 120 and keeps 3
				// stars.
				if(star > int.Parse (currentStar)){
					dict["Star"] = star;
				}

				// The whole list, not just the changed entry, is serialized and saved, and the
				// loop stops since each level appears once.
				string newString = Json.Serialize (rs);
	
				Debug.Log(newString);
				PlayerPrefs.SetString("NameMaps",Encryption.Encrypt(newString));
				PlayerPrefs.Save ();
				break;
			}

		}
	}

	/// <summary>
	/// Marks one achievement as completed in the Achivements save and writes it only if it was not
	/// already completed. id is 1-based over the list.
	/// </summary>
	public static void completeAchivement(int id){
		// The default list holds 39 achievements, so ids 1 to 39 map to indexes 0 to 38. Any other
		// id returns without reading or writing anything.
		if(id > 0 && id <= 39){
			string data = PlayerPrefs.GetString("Achivements",string.Empty);
			if(data.Equals(string.Empty)){
				// Default achievement list used when nothing has been saved: each entry has a
				// title, a description, a reward text and IsCompleted and IsReceived both set to
				// the number 0.
				data = "[{\"Achi\":\"First blood\",\"Content\":\"Kill the first monster\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Try the dangerous\",\"Content\":\"Calls out the monster in advance 10 times in one level\",\"Reward\":\"50G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Legion Commander\",\"Content\":\"Calls out all the monster in advance in one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Constructor\",\"Content\":\"Compose over 10 element towers\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Summoner\",\"Content\":\"Compose over 50 element towers\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Innovators\",\"Content\":\"Compose over 100 element towers\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Bounty Hunter\",\"Content\":\"Kill 1000 monsters\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Demon Hunter\",\"Content\":\"Kill 5000 monsters\",\"Reward\":\"1000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Monster Hunter\",\"Content\":\"Kill 10000 monsters\",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Demolition Expert\",\"Content\":\"Use 10 Gems to create weather effect\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Terminator Expert\",\"Content\":\"Use 50 Gems to create weather effect\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Destroyer Expert\",\"Content\":\"Use 100 Gems to create weather effect\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Special Force \",\"Content\":\"Get 10 stars in all finished levels \",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Elite Force \",\"Content\":\"Get 25 stars in all finished levels \",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Legendary Force\",\"Content\":\"Get 40 stars in all finished levels \",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Defender\",\"Content\":\"Pass the level 5\",\"Reward\":\"1000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Protector\",\"Content\":\"Pass the level 10\",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Guardian\",\"Content\":\"Pass the level 15\",\"Reward\":\"3000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Lord of Destruction\",\"Content\":\"Demolition 25 towers in one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"As Spellbook\",\"Content\":\"Compose all 10 types of tower one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Limit of Creation\",\"Content\":\"Compose 25 Towers in one level\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Great Achitect\",\"Content\":\"Leave more than 10 towers to compose\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The last hope\",\"Content\":\"Finish a level with over 1 gem left\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Tactical Surprise\",\"Content\":\"Finish a level with over 10 gems left\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Nothing impossible\",\"Content\":\"Finish a level with over 20 gems left\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Power of Thunder\",\"Content\":\"Compose the Thunder Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Coldness of Ice\",\"Content\":\"Compose the Frozen Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Heat of Fire\",\"Content\":\"Compose the Volcano Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Thunder\",\"Content\":\"Kill 2000 monster with Type of Thunder Tower \",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Ice\",\"Content\":\"Kill 2000 monster with Type of  Ice Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Fire\",\"Content\":\"Kill 2000 monster with Type of Fire Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Chaos\",\"Content\":\"Kill 2000 monster with Chaos Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Immortal Flame\",\"Content\":\"Upgrade all Type of Fire Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Power of Olympus\",\"Content\":\"Upgrade all Type of Thunder Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Mysterious of Sea\",\"Content\":\"Upgrade all Type of Ice Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"King of Gods\",\"Content\":\"Upgrade all tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Too Easy, right ?\",\"Content\":\"Finish all level with difficult level set to easy\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Also Normal\",\"Content\":\"Finish all level with difficult level set to normal\",\"Reward\":\"15000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Yeh, Most Difficult!\",\"Content\":\"Finish all level with difficult level set to hard\",\"Reward\":\"20000G\",\"IsCompleted\":0,\"IsReceived\":0}]";

			}
			else{
				data = Encryption.Decrypt(data);
			}

			var rs = Json.Deserialize(data) as List<object>;

			// The stored list is indexed directly by id-1, so its order must match the default
			// list's order for ids to keep their meaning.
			Dictionary<string, object> dict1 = rs[id-1] as Dictionary<string , object>;
			string currCompleted = dict1["IsCompleted"].ToString();
			// IsCompleted starts as the JSON number 0 and is set to the string "1", so after a
			// save it comes back as a string. Comparing the ToString result against "0" works for
			// both forms. Because the write happens only on the first completion, repeated calls
			// cost no save.
			if(currCompleted.Equals("0")){
				dict1["IsCompleted"] = "1";
				string newString = Json.Serialize (rs);
				PlayerPrefs.SetString("Achivements",Encryption.Encrypt(newString));
				PlayerPrefs.Save ();
			}
		}
	}

	/// <summary>
	/// Marks one achievement's reward as received by setting IsReceived to the string "1" and
	/// saving the full list. For ids 1 to 39 it writes on every call; any other id does nothing.
	/// </summary>
	public static void receiveAchivement(int id){
		if(id > 0 && id <= 39){
			string data = PlayerPrefs.GetString("Achivements",string.Empty);
			if(data.Equals(string.Empty)){
				data = "[{\"Achi\":\"First blood\",\"Content\":\"Kill the first monster\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Try the dangerous\",\"Content\":\"Calls out the monster in advance 10 times in one level\",\"Reward\":\"50G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Legion Commander\",\"Content\":\"Calls out all the monster in advance in one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Constructor\",\"Content\":\"Compose over 10 element towers\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Summoner\",\"Content\":\"Compose over 50 element towers\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Innovators\",\"Content\":\"Compose over 100 element towers\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Bounty Hunter\",\"Content\":\"Kill 1000 monsters\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Demon Hunter\",\"Content\":\"Kill 5000 monsters\",\"Reward\":\"1000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Monster Hunter\",\"Content\":\"Kill 10000 monsters\",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Demolition Expert\",\"Content\":\"Use 10 Gems to create weather effect\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Terminator Expert\",\"Content\":\"Use 50 Gems to create weather effect\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Destroyer Expert\",\"Content\":\"Use 100 Gems to create weather effect\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Special Force \",\"Content\":\"Get 10 stars in all finished levels \",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Elite Force \",\"Content\":\"Get 25 stars in all finished levels \",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Legendary Force\",\"Content\":\"Get 40 stars in all finished levels \",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Defender\",\"Content\":\"Pass the level 5\",\"Reward\":\"1000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Protector\",\"Content\":\"Pass the level 10\",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Guardian\",\"Content\":\"Pass the level 15\",\"Reward\":\"3000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Lord of Destruction\",\"Content\":\"Demolition 25 towers in one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"As Spellbook\",\"Content\":\"Compose all 10 types of tower one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Limit of Creation\",\"Content\":\"Compose 25 Towers in one level\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Great Achitect\",\"Content\":\"Leave more than 10 towers to compose\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The last hope\",\"Content\":\"Finish a level with over 1 gem left\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Tactical Surprise\",\"Content\":\"Finish a level with over 10 gems left\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Nothing impossible\",\"Content\":\"Finish a level with over 20 gems left\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Power of Thunder\",\"Content\":\"Compose the Thunder Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Coldness of Ice\",\"Content\":\"Compose the Frozen Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Heat of Fire\",\"Content\":\"Compose the Volcano Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Thunder\",\"Content\":\"Kill 2000 monster with Type of Thunder Tower \",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Ice\",\"Content\":\"Kill 2000 monster with Type of  Ice Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Fire\",\"Content\":\"Kill 2000 monster with Type of Fire Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Chaos\",\"Content\":\"Kill 2000 monster with Chaos Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Immortal Flame\",\"Content\":\"Upgrade all Type of Fire Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Power of Olympus\",\"Content\":\"Upgrade all Type of Thunder Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Mysterious of Sea\",\"Content\":\"Upgrade all Type of Ice Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"King of Gods\",\"Content\":\"Upgrade all tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Too Easy, right ?\",\"Content\":\"Finish all level with difficult level set to easy\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Also Normal\",\"Content\":\"Finish all level with difficult level set to normal\",\"Reward\":\"15000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Yeh, Most Difficult!\",\"Content\":\"Finish all level with difficult level set to hard\",\"Reward\":\"20000G\",\"IsCompleted\":0,\"IsReceived\":0}]";
			}
			else{
				data = Encryption.Decrypt(data);
			}

			Debug.Log(data);
			var rs = Json.Deserialize(data) as List<object>;

			Dictionary<string, object> dict1 = rs[id-1] as Dictionary<string , object>;
			string currCompleted = dict1["IsCompleted"].ToString();
		
			// Like IsCompleted, IsReceived starts as the number 0 and becomes the string "1" after
			// this call, so readers should compare through ToString.
			dict1["IsReceived"] = "1";
			
			string newString = Json.Serialize (rs);
			PlayerPrefs.SetString("Achivements",Encryption.Encrypt(newString));
			PlayerPrefs.Save ();
			
		}
	}

	/// <summary>
	/// Returns the description text of achievement id and, as part of the same call, marks it
	/// completed and saves if it was not already. For an id outside 1 to 39 it returns string.Empty
	/// and leaves storage untouched.
	/// </summary>
	public static string contentAchivement(int id){
		string rs = string.Empty;
		if(id > 0 && id <= 39){
			string data = PlayerPrefs.GetString("Achivements",string.Empty);
			if(data.Equals(string.Empty)){
				data = "[{\"Achi\":\"First blood\",\"Content\":\"Kill the first monster\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Try the dangerous\",\"Content\":\"Calls out the monster in advance 10 times in one level\",\"Reward\":\"50G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Legion Commander\",\"Content\":\"Calls out all the monster in advance in one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Constructor\",\"Content\":\"Compose over 10 element towers\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Summoner\",\"Content\":\"Compose over 50 element towers\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Innovators\",\"Content\":\"Compose over 100 element towers\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Bounty Hunter\",\"Content\":\"Kill 1000 monsters\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Demon Hunter\",\"Content\":\"Kill 5000 monsters\",\"Reward\":\"1000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Monster Hunter\",\"Content\":\"Kill 10000 monsters\",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Demolition Expert\",\"Content\":\"Use 10 Gems to create weather effect\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Terminator Expert\",\"Content\":\"Use 50 Gems to create weather effect\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Destroyer Expert\",\"Content\":\"Use 100 Gems to create weather effect\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Special Force \",\"Content\":\"Get 10 stars in all finished levels \",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Elite Force \",\"Content\":\"Get 25 stars in all finished levels \",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Legendary Force\",\"Content\":\"Get 40 stars in all finished levels \",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Defender\",\"Content\":\"Pass the level 5\",\"Reward\":\"1000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Protector\",\"Content\":\"Pass the level 10\",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Guardian\",\"Content\":\"Pass the level 15\",\"Reward\":\"3000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Lord of Destruction\",\"Content\":\"Demolition 25 towers in one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"As Spellbook\",\"Content\":\"Compose all 10 types of tower one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Limit of Creation\",\"Content\":\"Compose 25 Towers in one level\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Great Achitect\",\"Content\":\"Leave more than 10 towers to compose\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The last hope\",\"Content\":\"Finish a level with over 1 gem left\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Tactical Surprise\",\"Content\":\"Finish a level with over 10 gems left\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Nothing impossible\",\"Content\":\"Finish a level with over 20 gems left\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Power of Thunder\",\"Content\":\"Compose the Thunder Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Coldness of Ice\",\"Content\":\"Compose the Frozen Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Heat of Fire\",\"Content\":\"Compose the Volcano Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Thunder\",\"Content\":\"Kill 2000 monster with Type of Thunder Tower \",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Ice\",\"Content\":\"Kill 2000 monster with Type of  Ice Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Fire\",\"Content\":\"Kill 2000 monster with Type of Fire Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Chaos\",\"Content\":\"Kill 2000 monster with Chaos Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Immortal Flame\",\"Content\":\"Upgrade all Type of Fire Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Power of Olympus\",\"Content\":\"Upgrade all Type of Thunder Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Mysterious of Sea\",\"Content\":\"Upgrade all Type of Ice Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"King of Gods\",\"Content\":\"Upgrade all tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Too Easy, right ?\",\"Content\":\"Finish all level with difficult level set to easy\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Also Normal\",\"Content\":\"Finish all level with difficult level set to normal\",\"Reward\":\"15000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Yeh, Most Difficult!\",\"Content\":\"Finish all level with difficult level set to hard\",\"Reward\":\"20000G\",\"IsCompleted\":0,\"IsReceived\":0}]";
			}
			else{
				data = Encryption.Decrypt(data);
			}
			var rs1 = Json.Deserialize(data) as List<object>;
			
			// The stored list is indexed by id-1, so id 1 is the first achievement.
			Dictionary<string, object> dict1 = rs1[id-1] as Dictionary<string , object>;
			string currCompleted = dict1["IsCompleted"].ToString();

			// The description is read before the completion flag changes, so the returned text is
			// the same on the first and on later calls.
			rs = dict1["Content"].ToString();

			// Same rule as completeAchivement: the save happens only when IsCompleted reads "0",
			// so only the first call for an id writes.
			if(currCompleted.Equals("0")){
				dict1["IsCompleted"] = "1";
				string newString = Json.Serialize (rs1);
				print("newString"+newString);
				PlayerPrefs.SetString("Achivements",Encryption.Encrypt(newString));
				PlayerPrefs.Save ();
			}
		}

		return rs;
	}
	/// <summary>
	/// Returns the whole achievement list as parsed JSON, one dictionary per achievement with the
	/// keys Achi, Content, Reward, IsCompleted and IsReceived, in id order starting at index 0.
	/// Nothing is written back by this method, so on a fresh save it returns the default list with
	/// both flags at 0. Flags may be the number 0 or the string "1", so callers should compare
	/// their ToString values.
	/// </summary>
	public static System.Collections.Generic.List<object> contentAllAchivement(){
		System.Collections.Generic.List<object> rs1 = null;
		string data = PlayerPrefs.GetString("Achivements",string.Empty);

		if(data.Equals(string.Empty)){
			data = "[{\"Achi\":\"First blood\",\"Content\":\"Kill the first monster\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Try the dangerous\",\"Content\":\"Calls out the monster in advance 10 times in one level\",\"Reward\":\"50G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Legion Commander\",\"Content\":\"Calls out all the monster in advance in one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Constructor\",\"Content\":\"Compose over 10 element towers\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Summoner\",\"Content\":\"Compose over 50 element towers\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Innovators\",\"Content\":\"Compose over 100 element towers\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Bounty Hunter\",\"Content\":\"Kill 1000 monsters\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Demon Hunter\",\"Content\":\"Kill 5000 monsters\",\"Reward\":\"1000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Monster Hunter\",\"Content\":\"Kill 10000 monsters\",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Demolition Expert\",\"Content\":\"Use 10 Gems to create weather effect\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Terminator Expert\",\"Content\":\"Use 50 Gems to create weather effect\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Destroyer Expert\",\"Content\":\"Use 100 Gems to create weather effect\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Special Force \",\"Content\":\"Get 10 stars in all finished levels \",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Elite Force \",\"Content\":\"Get 25 stars in all finished levels \",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Legendary Force\",\"Content\":\"Get 40 stars in all finished levels \",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Defender\",\"Content\":\"Pass the level 5\",\"Reward\":\"1000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Protector\",\"Content\":\"Pass the level 10\",\"Reward\":\"2000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Guardian\",\"Content\":\"Pass the level 15\",\"Reward\":\"3000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Lord of Destruction\",\"Content\":\"Demolition 25 towers in one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"As Spellbook\",\"Content\":\"Compose all 10 types of tower one level\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Limit of Creation\",\"Content\":\"Compose 25 Towers in one level\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Great Achitect\",\"Content\":\"Leave more than 10 towers to compose\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The last hope\",\"Content\":\"Finish a level with over 1 gem left\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Tactical Surprise\",\"Content\":\"Finish a level with over 10 gems left\",\"Reward\":\"100G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Nothing impossible\",\"Content\":\"Finish a level with over 20 gems left\",\"Reward\":\"200G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Power of Thunder\",\"Content\":\"Compose the Thunder Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Coldness of Ice\",\"Content\":\"Compose the Frozen Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"The Heat of Fire\",\"Content\":\"Compose the Volcano Tower first time\",\"Reward\":\"10G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Thunder\",\"Content\":\"Kill 2000 monster with Type of Thunder Tower \",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Ice\",\"Content\":\"Kill 2000 monster with Type of  Ice Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Fire\",\"Content\":\"Kill 2000 monster with Type of Fire Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Master of Chaos\",\"Content\":\"Kill 2000 monster with Chaos Tower\",\"Reward\":\"500G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Immortal Flame\",\"Content\":\"Upgrade all Type of Fire Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Power of Olympus\",\"Content\":\"Upgrade all Type of Thunder Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Mysterious of Sea\",\"Content\":\"Upgrade all Type of Ice Tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"King of Gods\",\"Content\":\"Upgrade all tower to max level with gold\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Too Easy, right ?\",\"Content\":\"Finish all level with difficult level set to easy\",\"Reward\":\"10000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Also Normal\",\"Content\":\"Finish all level with difficult level set to normal\",\"Reward\":\"15000G\",\"IsCompleted\":0,\"IsReceived\":0},{\"Achi\":\"Yeh, Most Difficult!\",\"Content\":\"Finish all level with difficult level set to hard\",\"Reward\":\"20000G\",\"IsCompleted\":0,\"IsReceived\":0}]";
		}
		else{
			data = Encryption.Decrypt(data);
		}
		// The as cast yields null instead of throwing if the decrypted text does not parse to a
		// JSON array.
		rs1 = Json.Deserialize(data) as System.Collections.Generic.List<object>;

		return rs1;
	}
}
