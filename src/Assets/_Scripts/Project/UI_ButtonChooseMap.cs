/*
 * A level-select button. Start reads the highest unlocked level from the "GML" preference, shows
 * over on levels below it and unlocked on that level, and wires clicks only for levels up to it. A
 * click slides PanelReady down and loads this level into it.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_ButtonChooseMap : MonoBehaviour {

	public int level;
	public Sprite unlocked;
	public Sprite over;
	public GameObject flag;

	public int levelUnlocked;
	// Use this for initialization
	void Start () {
		string GML = PlayerPrefs.GetString ("GML", "1");
		// The plain default "1" is used as is; any other value is decrypted and then parsed. For
		// example, if it decrypts to 4, level 5 gets no listener.
		if(GML.Equals("1")){
			levelUnlocked = 1;
		}
		else{
			GML = Encryption.Decrypt(GML);
			levelUnlocked = int.Parse(GML);
		}

		if(level <= levelUnlocked)
		{
			gameObject.GetComponent<Image>().sprite = over;
			if(level == levelUnlocked)
			{
				gameObject.GetComponent<Image>().sprite = unlocked;
			}
			Button bt = gameObject.GetComponent<Button>();
			bt.onClick.RemoveAllListeners();
			bt.onClick.AddListener (() => {
				clickButton();
				
			});
		}
		
	}
	
	
	
	private void clickButton()
	{
		GameObject panelReady = GameObject.Find("PanelReady");
		panelReady.GetComponent<UI_PanelAppear>().isMoveDown = true;

		UI_SetDataForPanelReady data = panelReady.GetComponent<UI_SetDataForPanelReady>();
		data.currentLevel = level;
		data.getDataInPanelReady();

	}
}
