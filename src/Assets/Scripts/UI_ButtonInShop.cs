/*
 * Makes the shop's buttons behave as exclusive tabs. A click clears the highlight and content
 * panel of every button in the scene, then highlights itself and shows its own display. Buttons
 * with an effect object are tower buttons: they push the tower name and its power or range value
 * into every upgrade button. The others swap sprites and feed one upgrade button a value from
 * M_Common.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_ButtonInShop : MonoBehaviour{
	public string name;
	public GameObject panel;
	public bool isSelect;
	public bool isBtTower;

	public GameObject effect;
	public Sprite isChoose;
	public Sprite simple;
	public GameObject display;

	UI_ButtonInShop[] bts;

	public GameObject thisPanel;

	void Start(){
		
		// Collected once here and reused by showContent, which touches each button's display, so
		// every shop button needs display assigned.
		bts = FindObjectsOfType (typeof(UI_ButtonInShop)) as UI_ButtonInShop[];
		
		for (int i = 0; i < bts.Length; i++) {
			if (!bts [i].isBtTower) {
				bts [i].isSelect = false;
				if (bts [i].effect != null) {
					bts [i].effect.SetActive (false);
				} else {
					bts [i].GetComponent<Image> ().sprite = bts [i].simple;
				}
			}
		}

		Button btnClick = gameObject.GetComponent<Button> ();
		btnClick.onClick.RemoveAllListeners ();
		btnClick.onClick.AddListener (() => {
			clickButtonInShop();
		});
	
		// A tower button opens its own content at start, so a tower page shows as soon as the shop
		// appears.
		if (isBtTower) {
			showContent ();
		}
	}

	private void clickButtonInShop(){
		showContent ();

	}

	private void clickBack(){
	}

	private void clickBuyAutoPick(){
		
	}

	private void showContent(){
		GameObject.Find ("Sound").GetComponent<SoundGame> ().playSound (2);
		for(int i = 0; i < bts.Length; i++){
			bts [i].isSelect = false;
			if (bts [i].effect != null) {
				bts [i].effect.SetActive (false);
			} else {
				bts [i].GetComponent <Image>().sprite = bts[i].simple;
			}
			bts [i].display.SetActive (false);
		}

		isSelect = true;
		if (effect != null) {
			effect.SetActive (true);
			display.SetActive (true);

			Ui_ButtonUpgrade[] objs = FindObjectsOfType (typeof(Ui_ButtonUpgrade)) as Ui_ButtonUpgrade[];


			Ui_DisplayTowerInShop objDis = FindObjectOfType (typeof(Ui_DisplayTowerInShop)) as Ui_DisplayTowerInShop;


			// name is the string field declared on this class, not the object's name, which is
			// checked separately through gameObject.name.
			objDis.setImageForTower (name);

			for (int i = 0; i < objs.Length; i++) {

				objs [i].currentObject = name;

				// Any upgrade button whose nameValue is not power is treated as range.
				if (objs [i].nameValue == "power") {
					objs [i].num = M_Common.getDataValueTower(name,"power");
				} else {
					objs [i].num = M_Common.getDataValueTower(name,"range");
				}

				objs [i].resetUpgrade ();
			}

		} else {
			gameObject.GetComponent<Image> ().sprite = isChoose;
			display.SetActive (true);
			// The PickUp button only shows its display and leaves the upgrade button untouched.
			if (gameObject.name != "PickUp") {
				Ui_ButtonUpgrade obj = FindObjectOfType (typeof(Ui_ButtonUpgrade)) as Ui_ButtonUpgrade;

				obj.currentObject = name;

				obj.num = M_Common.getDataValueHealthStoneAutoPick (name);

				obj.resetUpgrade ();
			}
		}
	}
}
