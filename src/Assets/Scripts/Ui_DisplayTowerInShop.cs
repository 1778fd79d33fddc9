using UnityEngine;
using UnityEngine.UI;

public class Ui_DisplayTowerInShop : MonoBehaviour {

	/* @var tw - the picture of the selected tower */
	public GameObject tw;
	/* @var imageTowers - one picture per tower, named as the tower ("IceTower"...) */
	public Sprite[] imageTowers;

	// The shop opens: show the gold
	void Start () {
		string money = PlayerPrefs.GetString ("GM", "0");
		if (!money.Equals ("0")) {
			money = Encryption.Decrypt (money);
		}
		GameObject.Find ("TextMoney").GetComponent<Text> ().text = money;
	}

	/* @method - setImageForTower
	 * Shows the picture of the tower nameTower
	 * */
	public void setImageForTower (string nameTower) {
		for (int i = 0; i < imageTowers.Length; i++) {
			if (imageTowers [i].name == nameTower) {
				tw.GetComponent<Image> ().sprite = imageTowers [i];
				break;
			}
		}
	}
}
