/*
 * When the collider is clicked, saves achievement data, then loads a scene chosen by this object's
 * name: Back loads MenuScene, Replay loads LoadingScene and Next loads MapScene. Any other name
 * only saves.
 */
using UnityEngine;
using GoogleAdsWP8;
public class UI_ButtonEndGame : MonoBehaviour {

	private void OnMouseUpAsButton()
	{
		string name = gameObject.name;
		GameObject.Find ("Achivement").GetComponent<AchivementSystem>().saveData();


		switch(name)
		{
		case "Back":
			Application.LoadLevel("MenuScene");
			break;
		case "Replay":
			Application.LoadLevel("LoadingScene");
			break;
		case "Next":
			Application.LoadLevel("MapScene");
			break;
		default:
			break;
		}
	}
}
