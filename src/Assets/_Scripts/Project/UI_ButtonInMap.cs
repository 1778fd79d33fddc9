/*
 * In Start, binds a map-screen button to a handler chosen by its GameObject name. Back in the
 * ready panel slides PanelReady up. Start stores the level and difficulty, then loads
 * LoadingScene. Shop or Upgrade clones panelShop under Bg. Back in the shop saves the money and
 * destroys the clone. The notification back buttons destroy their panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ButtonInMap : MonoBehaviour {
	public GameObject panelShop;
	public GameObject panelNoti;
	public GameObject panelNotiPickUp;
	public GameObject[] difficults;
	public GameObject shadow;
	// Use this for initialization
	void Start () {
		Button bt = gameObject.GetComponent<Button>();
		bt.onClick.RemoveAllListeners();
		switch(gameObject.name)
		{
		case "BackInPanelReady":
			bt.onClick.AddListener (() => {
				clickBackInPanelReady();
				
			});
		break;
		case "Start":
			bt.onClick.AddListener (() => {
				clickStartGame();
				
			});
			break;
		// The Shop case has no body, so it falls through and shares Upgrade's listener.
		case "Shop":
		case "Upgrade":
			bt.onClick.AddListener (() => {
				clickShopInPanelReady();
				
			});
			break;
		case "BackInPanelShop":
			bt.onClick.AddListener (() => {
				clickBackInPanelShop();
				
			});
			break;
		case "BackInPanelNotification":
			bt.onClick.AddListener (() => {
				clickBackInPanelNotification();
				
			});
			break;
		case "BackInPanelNotificationPickUp":
			bt.onClick.AddListener (() => {
				clickBackInPanelNotificationPickUp();
				
			});
			break;
		default:
			break;

		}

	}
	
	private void clickBackInPanelReady()
	{
		GameObject.Find("Sound").GetComponent<SoundGame>().playSound(18);
		GameObject panelReady = GameObject.Find("PanelReady");
		panelReady.GetComponent<UI_PanelAppear>().isMoveUp = true;
	}
	private void clickStartGame()
	{
		GameObject.Find("Sound").GetComponent<SoundGame>().playSound(2);
		GameObject panelReady = GameObject.Find("PanelReady");
		int level = panelReady.GetComponent<UI_SetDataForPanelReady>().currentLevel;
		float diff = 0;
		// The first selected difficulty wins: Easy gives 1, Normal 1.2 and Hard 1.5, and diff
		// stays 0 if none is selected. For example, level 3 on Hard stores "3/1.5", encrypted,
		// under "Current".
		for(int i = 0;i < difficults.Length;i++)
		{
			if(difficults[i].GetComponent<M_BtInAchievement>().isSelect)
			{
				switch(difficults[i].name)
				{
				case "Easy":
					diff = 1f;
					break;
				case "Normal":
					diff = 1.2f;
					break;
				case "Hard":
					diff = 1.5f;
					break;
				default:
					break;
				}
				break;
			}
			
		}
		string Diff = level+"/"+diff;
		PlayerPrefs.SetString("Current",Encryption.Encrypt(Diff));
		PlayerPrefs.Save();
		Application.LoadLevel("LoadingScene");
		
		
	}
	private void clickShopInPanelReady()
	{
		if(shadow != null)
		{
			shadow.SetActive(true);
		}
		
		GameObject newShop = Instantiate(panelShop)as GameObject;
		newShop.name = "Shop";
		// Assigning transform.parent keeps the world transform, so the local scale and z are reset
		// afterwards to place the clone under Bg.
		newShop.transform.parent = GameObject.Find("Bg").transform;
		newShop.SetActive(true);
		newShop.transform.localScale = new Vector3(1,1,1);
		Vector3 temp = newShop.GetComponent<RectTransform>().localPosition;
		temp.z = 0;
		newShop.GetComponent<RectTransform>().localPosition = temp;
		// This runs after SetActive(true) because FindObjectsOfType skips inactive objects, so the
		// new shop's icons are included.
		UI_MoveIcon[] pans = FindObjectsOfType(typeof(UI_MoveIcon)) as UI_MoveIcon[];
		for(int i = 0;i < pans.Length;i++)
		{
			pans[i].appear();
		}
		
	}
	private void clickBackInPanelShop()
	{
		// GameObject.Find only returns active objects, so shadow is null when Shade is hidden or
		// absent, hence the check.
		shadow = GameObject.Find("Shade");
		if(shadow != null)
		{
			shadow.SetActive(false);
		}
		
		GameObject moneyOld = GameObject.Find("TextMoney");
		if(moneyOld != null)
		{
			Text moneyOldText = moneyOld.GetComponent<Text>();
			PlayerPrefs.SetString("GM",Encryption.Encrypt(moneyOldText.text));
			PlayerPrefs.Save();
		}
		
		Destroy(transform.parent.gameObject);
		
	}
	private void clickBackInPanelNotification()
	{
		// Destroy takes effect at the end of the frame, so the panel is deactivated first to make
		// it vanish at once.
		if(panelNoti.activeSelf)
		{
			panelNoti.SetActive(false);
		}
		Destroy(panelNoti);
	}
	private void clickBackInPanelNotificationPickUp()
	{
		if(panelNotiPickUp.activeSelf)
		{
			panelNotiPickUp.SetActive(false);
		}
		Destroy(panelNotiPickUp);
	}
}
