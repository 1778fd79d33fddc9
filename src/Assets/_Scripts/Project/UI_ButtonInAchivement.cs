/*
 * Fills UI rows from encrypted JSON stored in PlayerPrefs: an object named "Achievements" loads
 * achievement entries into dataAchi, any other object loads map names and scores into dataMap.
 * Each branch loads at most once per instance, guarded by its flag. JSON entry i always fills row
 * i.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using MiniJSON;
public class UI_ButtonInAchivement : MonoBehaviour {


	public List<GameObject> dataMap;
	public List<GameObject> dataAchi;

	/// <summary>
	/// Each flag is set before the stored string is checked, so later onActionBegin calls skip
	/// reloading even when nothing was stored.
	/// </summary>
	private bool isSetDataLevel;
	private bool isSetDataAchi;
	void Start () {
		onActionBegin ();
	}
	public void onActionBegin(){

		// The branch is chosen only by the GameObject's name.
		if (gameObject.name == "Achievements") {
			
			if(!isSetDataAchi)
			{
				isSetDataAchi = true;
				string currentData = PlayerPrefs.GetString("Achivements", string.Empty);
				// A missing key yields the empty default, so the rows keep whatever text and
				// sprites they already show.
				if(!currentData.Equals(string.Empty))
				{
					currentData = Encryption.Decrypt(currentData);
					Debug.Log(currentData);
					var list = Json.Deserialize(currentData) as System.Collections.Generic.List<System.Object>;
					// dataAchi needs at least as many rows as there are stored entries.
					for (int i = 0; i < list.Count; i++) {
						var dict = list[i] as System.Collections.Generic.Dictionary<string, System.Object>;
						string Achi = dict["Achi"].ToString();
						string Content = dict["Content"].ToString();
						string Reward = dict["Reward"].ToString();
						string IsCompleted = dict["IsCompleted"].ToString();
						string IsReceived = dict["IsReceived"].ToString();
						
						(dataAchi[i].transform.FindChild("TitleAchi").GetComponent<Text>()).text = Achi;
						(dataAchi[i].transform.FindChild("ContentAchi").GetComponent<Text>()).text = Content;
						(dataAchi[i].transform.FindChild("ButtonAchi").transform.FindChild("Prize").GetComponent<Text>()).text = Reward;
						
						// Example: IsCompleted "1" with IsReceived "0" sets button state 1 and
						// avatar code 1, while "1" with "1" sets button state 2. Other pairs leave
						// the row unchanged.
						int completed = int.Parse(IsCompleted);
						int received = int.Parse(IsReceived);
						if(completed == 0)
						{
							(dataAchi[i].transform.FindChild("ButtonAchi").GetComponent<UI_ButtonReward>()).setStatus(0);
							(dataAchi[i].transform.FindChild("AvaAchi").GetComponent<UI_AvaReward>()).setAva(0);
						}
						else if(completed == 1 && received == 0){
							(dataAchi[i].transform.FindChild("ButtonAchi").GetComponent<UI_ButtonReward>()).setStatus(1);
							(dataAchi[i].transform.FindChild("AvaAchi").GetComponent<UI_AvaReward>()).setAva(1);
						}
						else if(completed == 1 && received == 1){
							(dataAchi[i].transform.FindChild("ButtonAchi").GetComponent<UI_ButtonReward>()).setStatus(2);
							(dataAchi[i].transform.FindChild("AvaAchi").GetComponent<UI_AvaReward>()).setAva(1);
						}
						
					}
				}
			}
			
			
		} else {
			if(!isSetDataLevel)
			{
				isSetDataLevel = true;
				string currentData = PlayerPrefs.GetString("NameMaps", string.Empty);
				if(!currentData.Equals(string.Empty))
				{
					currentData = Encryption.Decrypt(currentData);
					var list = Json.Deserialize(currentData) as System.Collections.Generic.List<System.Object>;
					// Like dataAchi, dataMap needs at least one row per stored map entry.
					for (int i = 0; i < list.Count; i++) {
						var dict = list[i] as System.Collections.Generic.Dictionary<string, System.Object>;
						string Map = dict["Map"].ToString();
						string Score = dict["Score"].ToString();
						(dataMap[i].transform.FindChild("Name").GetComponent<Text>()).text = Map;
						(dataMap[i].transform.FindChild("Score").GetComponent<Text>()).text = Score;
						
						
					}
				}
			}
			
		}
	}
}
