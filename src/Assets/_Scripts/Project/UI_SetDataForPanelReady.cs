/*
 * Decrypts the stored "NameMaps" list, parses it with MiniJSON and copies one map's entry into the
 * panel's texts and star images. Callers set currentLevel first, then call getDataInPanelReady.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using MiniJSON;
public class UI_SetDataForPanelReady : MonoBehaviour {

	public int currentLevel;
	public Text textName;
	public Text textScore;
	public GameObject[] stars;
	public Sprite shinyStar;
	public Sprite darkStar;

	/* @method - getDataInPanelReady
	 * Shows the name, best score and stars of the map currentLevel from "NameMaps"
	 * */
	public void getDataInPanelReady()
	{
		string currentData = PlayerPrefs.GetString("NameMaps", string.Empty);
		// With no stored list, the texts and stars keep whatever they showed before.
		if(!currentData.Equals(string.Empty))
		{
			currentData = Encryption.Decrypt(currentData);
			var list = Json.Deserialize(currentData) as List<object>;
			// currentLevel counts from 1, so level 3 reads list[2]; it must lie between 1 and the
			// number of stored maps.
			var dict = list[currentLevel - 1] as Dictionary<string, object>;
			textName.text = dict["Map"].ToString();
			textScore.text = dict["Score"].ToString();
			int star = int.Parse(dict["Star"].ToString());
			// Every star is set to dark first, so a panel reused for another map loses the old
			// shine. With Star 2 and three images, the first two end shiny.
			for(int i = 0;i < stars.Length;i++)
			{
				stars[i].GetComponent<Image>().sprite = darkStar;
				if(i < star)
				{
					stars[i].GetComponent<Image>().sprite = shinyStar;
				}
			}
		}
	}
}
