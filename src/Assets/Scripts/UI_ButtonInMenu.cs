/*
 * Drives the menu buttons. Escape opens or closes a single exit panel, and the help, settings and
 * achievement buttons each spawn a copy of their panel prefab under the object named Bg. Each
 * spawned panel gets unit scale and zero local z. The shade is shown while a panel opens and
 * hidden by the back button, which destroys the panel. The start and back buttons save achievement
 * data through Achivement_System before loading another scene, except when the back button goes
 * from GameScene to MapScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_ButtonInMenu : MonoBehaviour {
	public GameObject btAchi;
	public GameObject btHiScore;
	public GameObject achievmentPanel;
	public GameObject settingPanel;
	public GameObject helpPanel;
	public GameObject shadow;

	public GameObject panelExit;

	// Update is called once per frame
	public void Update () {
		// Escape is a toggle keyed on the object name Exit: the first press creates the panel and
		// names it Exit, and the next press finds that object and destroys it.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GameObject obj = GameObject.Find ("Exit");
			GameObject shop = GameObject.Find ("Shop");
			if (obj == null) {

				// While the exit panel is open, the tower preview in an open shop is hidden;
				// closing the panel turns it back on through the Ui_DisplayTowerInShop tw
				// reference.
				if (shop != null) {
					shop.transform.FindChild ("Main")
						.FindChild ("RightContent").FindChild ("DisplayLeftContent")
						.FindChild ("ImageTower").FindChild ("Tower").gameObject.SetActive (false);
				}
				GameObject tmp = Instantiate (panelExit) as GameObject;
				tmp.transform.parent = GameObject.Find ("Bg").transform;
				tmp.SetActive (true);
				tmp.name = "Exit";
				tmp.transform.localScale = new Vector3 (1, 1, 1);
				Vector3 pos = tmp.GetComponent<RectTransform> ().localPosition;
				pos.z = 0;
				tmp.GetComponent<RectTransform> ().localPosition = pos;
				// With a zero size delta the rect covers exactly the area between its anchors.
				tmp.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 0);

			} else {
				Debug.Log ("Exist1");
				if (shop != null) {
					Debug.Log ("Exist");
					shop.transform.FindChild ("Main")
						.FindChild ("RightContent").FindChild ("DisplayLeftContent")
						.FindChild ("ImageTower").GetComponent<Ui_DisplayTowerInShop> ().tw.SetActive (true);
				}
				Destroy (obj);
			}
		}

	}

	public void clickHelp(){
		if(shadow != null){
			shadow.SetActive (true);
		}

		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);

		GameObject lastContent = GameObject.Find ("ContentGuide");
		GameObject tmp = Instantiate (helpPanel) as GameObject;
			tmp.transform.parent = GameObject.Find ("Bg").transform;
			tmp.SetActive (true);

			tmp.transform.localScale = new Vector3 (1, 1, 1);
			Vector3 pos = tmp.GetComponent<RectTransform> ().localPosition;
			pos.z = 0;
			tmp.GetComponent<RectTransform> ().localPosition = pos;

	}

	public void clickSettings(){
		if(shadow != null){
			shadow.SetActive (true);
		}
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);
		GameObject lastContent = GameObject.Find ("Settings");
			GameObject tmp = Instantiate (settingPanel) as GameObject;
			tmp.transform.parent = GameObject.Find ("Bg").transform;
			tmp.SetActive (true);
			tmp.transform.localScale = new Vector3 (1, 1, 1);
			Vector3 pos = tmp.GetComponent<RectTransform>().localPosition;
			pos.z = 0;
			tmp.GetComponent<RectTransform> ().localPosition = pos;
	}

	public void clickAchievements(){
		if (shadow != null) {
			shadow.SetActive (true);
		}
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);
		GameObject achi = GameObject.Find ("Settings");
			GameObject tmp = Instantiate (achievmentPanel) as GameObject;
			tmp.transform.parent = GameObject.Find ("Bg").transform;
			tmp.SetActive (true);
			tmp.transform.localScale = new Vector3 (1, 1, 1);
			Vector3 pos = tmp.GetComponent<RectTransform>().localPosition;
			pos.z = 0;
			tmp.GetComponent<RectTransform> ().localPosition = pos;

	}

	public void clickBackOnPanel(){
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);
		// The shade is fetched again by name instead of relying on the assigned field; destroying
		// the parent means this button must sit directly inside the panel it closes.
		shadow = GameObject.Find ("Shade");
		if (shadow != null) {
			shadow.SetActive (false);
		}
		Destroy (transform.parent.gameObject);
	}

	public void clickStartMenu(){
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);
		GameObject.Find ("Achivement_System").GetComponent<AchivementSystem> ().saveData ();

		// An empty NU key marks a first launch: it is filled in and the tutorial loads, so later
		// starts go straight to the map.
		string fi = PlayerPrefs.GetString ("NU" , string.Empty);

		if (fi.Equals (string.Empty)) {
			PlayerPrefs.SetString ("NU", Encryption.Encrypt ("New User"));
			Application.LoadLevel ("Tutorial2");
		} else {
			
			Application.LoadLevel ("MapScene");

		}
	}

	public void clickBackScene(){
		// GameScene returns to the map; MapScene saves achievement data and returns to the menu;
		// any other scene does nothing.
		if (Application.loadedLevelName == "GameScene") {
			Application.LoadLevel ("MapScene");		
		}
		if (Application.loadedLevelName == "MapScene") {
			GameObject.Find ("Achivement_System").GetComponent<AchivementSystem> ().saveData ();
			Application.LoadLevel ("MenuScene");	
		}
	}
}
