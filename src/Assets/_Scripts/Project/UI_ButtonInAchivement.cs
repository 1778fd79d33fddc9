using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using MiniJSON;
public class UI_ButtonInAchivement : MonoBehaviour {


	public List<GameObject> dataMap;
	public List<GameObject> dataAchi;

	private bool isSetDataLevel;
	private bool isSetDataAchi;
	void Start () {
		onActionBegin ();
	}
	public void onActionBegin(){

		if (gameObject.name == "Achievements") {
			
			if(!isSetDataAchi)
			{
				isSetDataAchi = true;
				string currentData = PlayerPrefs.GetString("Achivements", string.Empty);
				if(!currentData.Equals(string.Empty))
				{
					currentData = Encryption.Decrypt(currentData);
					Debug.Log(currentData);
					var dic1 = Json.Deserialize(currentData.ToString()) as System.Collections.Generic.List<System.Object>;
					for (int i = 0; i < dic1.Count; i++) {
						var dic2 = dic1[i] as System.Collections.Generic.Dictionary<string, System.Object>;
						string Achi = dic2["Achi"].ToString();
						string Content = dic2["Content"].ToString();
						string Reward = dic2["Reward"].ToString();
						string IsCompleted = dic2["IsCompleted"].ToString();
						string IsReceived = dic2["IsReceived"].ToString();
						
						(dataAchi[i].transform.FindChild("TitleAchi").GetComponent<Text>()).text = Achi;
						(dataAchi[i].transform.FindChild("ContentAchi").GetComponent<Text>()).text = Content;
						(dataAchi[i].transform.FindChild("ButtonAchi").transform.FindChild("Prize").GetComponent<Text>()).text = Reward;
						
						int a = int.Parse(IsCompleted);
						int b = int.Parse(IsReceived);
						if(a == 0)
						{
							(dataAchi[i].transform.FindChild("ButtonAchi").GetComponent<UI_ButtonReward>()).setStatus(0);
							(dataAchi[i].transform.FindChild("AvaAchi").GetComponent<UI_AvaReward>()).setAva(0);
						}
						else if(a == 1 && b == 0){
							(dataAchi[i].transform.FindChild("ButtonAchi").GetComponent<UI_ButtonReward>()).setStatus(1);
							(dataAchi[i].transform.FindChild("AvaAchi").GetComponent<UI_AvaReward>()).setAva(1);
						}
						else if(a == 1 && b == 1){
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
					var dic1 = Json.Deserialize(currentData.ToString()) as System.Collections.Generic.List<System.Object>;
					for (int i = 0; i < dic1.Count; i++) {
						var dic2 = dic1[i] as System.Collections.Generic.Dictionary<string, System.Object>;
						string Map = dic2["Map"].ToString();
						string Score = dic2["Score"].ToString();
						(dataMap[i].transform.FindChild("Name").GetComponent<Text>()).text = Map;
						(dataMap[i].transform.FindChild("Score").GetComponent<Text>()).text = Score;
						
						
					}
				}
			}
			
		}
	}
}
