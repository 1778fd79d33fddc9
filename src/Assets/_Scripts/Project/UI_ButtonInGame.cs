/*
 * Handles in-game buttons, choosing the action by GameObject name. On each click, and on Escape
 * for btSetting and BackToGame, it looks up the data holder, the world controller and the shadow
 * afresh. Opening a panel shows the shadow, hides uicontroller and sets Time.timeScale to 0.
 * Closing a panel restores controller.timeScale, which holds the chosen game speed, so a pause
 * does not lose it.
 */
using UnityEngine;

public class UI_ButtonInGame : MonoBehaviour {

	public GameObject panelGuide,map;
	public GameObject settingPanel;
	public GameObject shader;
	private GameObject mainGame;
	private GameObject uicontroller;
	private MNG_WorldController1 controller;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Every instance polls Escape, but only objects named btSetting or BackToGame act on it,
		// repeating their click cases.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			

			MainGameGetData dataHolder = FindObjectOfType(typeof(MainGameGetData)) as MainGameGetData;
			uicontroller = dataHolder.uicontroller;
			mainGame = GameObject.Find("MainGamee");
			shader = dataHolder.shadow;
			controller = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;
			
			string name = gameObject.name;
			switch(name)
			{
			case "btSetting":
				shader.SetActive(true);
				
				uicontroller.SetActive(false);
				Time.timeScale = 0;
				settingPanel.SetActive(true);
				break;
				
			case "BackToGame":
				shader.SetActive(false);
				uicontroller.SetActive(true);
				Time.timeScale = controller.timeScale;
				gameObject.transform.parent.gameObject.SetActive(false);
				break;
			default:
				break;
			}
		}
	}
	
	private void OnMouseUpAsButton()
	{
		MainGameGetData dataHolder = FindObjectOfType(typeof(MainGameGetData)) as MainGameGetData;
		uicontroller = dataHolder.uicontroller;
		mainGame = GameObject.Find("MainGamee");
		shader = dataHolder.shadow;
		controller = FindObjectOfType(typeof(MNG_WorldController1)) as MNG_WorldController1;

		string name = gameObject.name;
		switch(name)
		{
		case "btSetting":
			shader.SetActive(true);
			
			uicontroller.SetActive(false);
			Time.timeScale = 0;
			settingPanel.SetActive(true);
			break;
		case "btSpeed":
			float scale = Time.timeScale;
			// Only an exact 1 switches to 1.5. Anything else, including 0 while paused, sets 1, so
			// pressing speed during a pause also resumes play.
			if(scale == 1)
			{
				Time.timeScale = 1.5f;
				controller.timeScale = 1.5f;
				
			}
			else
			{
				Time.timeScale = 1;
				controller.timeScale = 1;
				
			}
			break;
		case "btPause":
			float scale1 = Time.timeScale;
			// Resuming uses controller.timeScale, so a game paused at 1.5 speed resumes at 1.5.
			if(scale1 != 0)
			{
				scale1 = 0;
				Time.timeScale = scale1;
				
			}
			else
			{
				scale1 = 1;
				Time.timeScale = controller.timeScale;
				
			}
			
			
			break;
		case "btShop":
			
			shader.SetActive(true);
			
			Time.timeScale = 0;
			uicontroller.SetActive(false);
			panelGuide.SetActive(true);
			break;
		case "btGuide":
			shader.SetActive(true);
			
			Time.timeScale = 0;
			uicontroller.SetActive(false);
			panelGuide.SetActive(true);
			break;
		case "BackToGameInShop":
			shader.SetActive(false);
			uicontroller.SetActive(true);
			// The shop's money text is saved, encrypted, under "GM" and copied to the main money
			// display before the shop closes.
			TextMesh textMM = GameObject.Find("TextMoneyExtraShop").GetComponent<TextMesh>();
			PlayerPrefs.SetString("GM", Encryption.Encrypt(textMM.text));
			PlayerPrefs.Save();
			TextMesh texts = GameObject.Find("TextMoneyMainGame").GetComponent<TextMesh>();
			texts.text = textMM.text;
			Time.timeScale = controller.timeScale;
			gameObject.transform.parent.gameObject.SetActive(false);
			break;
		case "BackToGame":
			shader.SetActive(false);
			uicontroller.SetActive(true);
			Time.timeScale = controller.timeScale;
			gameObject.transform.parent.gameObject.SetActive(false);
			break;
		case "Restart":
			GameObject.Find("Achivement").GetComponent<AchivementSystem>().saveData();
			// Time.timeScale carries over to the next scene, so it is reset to 1 in case this
			// button was pressed while the game was paused.
			Time.timeScale = 1;
			AutoFade.LoadLevel("GameScene2",0.3f, 0.1f, Color.black);
			break;
		case "Menu":
			GameObject.Find("Achivement").GetComponent<AchivementSystem>().saveData();
			Time.timeScale = 1;
			AutoFade.LoadLevel("MenuScene",0.3f, 0.1f, Color.black);
			break;
		default:
			break;
		}
	}
}
