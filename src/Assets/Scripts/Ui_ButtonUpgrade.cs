using UnityEngine;
using UnityEngine.UI;

public class Ui_ButtonUpgrade : MonoBehaviour {

	/* @var currentObject - the tower ("IceTower"...) or item ("health", "stone") chosen in the shop */
	public string currentObject;
	/* @var nameValue - "power" or "range" on a tower's buttons */
	public string nameValue;
	/* @var num - the bought level */
	public int num;

	/* @var needGold - the price of level 1; level n costs n times it */
	public int needGold;
	/* @var levels - one mark per level, as many as the max level */
	public GameObject[] levels;
	public GameObject panelNoti;

	// Use this for initialization
	void Start () {
		Button btnClick = gameObject.GetComponent<Button> ();
		btnClick.onClick.RemoveAllListeners ();
		btnClick.onClick.AddListener (() => {
			clickUpgrade();
		});
	}

	/* @method - resetUpgrade
	 * Shows the level num
	 * */
	public void resetUpgrade () {
		for (int i = 0; i < levels.Length; i++) {
			levels [i].SetActive (i < num);
		}
	}

	private void clickUpgrade () {
		if (num < levels.Length) {
			Text textGold = GameObject.Find ("TextMoney").GetComponent<Text> ();
			int money = int.Parse (textGold.text);
			int price = needGold * (num + 1);
			if (money >= price) {
				money -= price;
				textGold.text = money + string.Empty;
				PlayerPrefs.SetString ("GM", Encryption.Encrypt (textGold.text));
				num++;
				if (nameValue == "power" || nameValue == "range") {
					M_Common.changeDataTower (currentObject, nameValue, num);
				} else {
					M_Common.changeDataHealthStoneAutoPick (currentObject, num);
				}
				resetUpgrade ();
			} else {
				GameObject tmp = Instantiate (panelNoti) as GameObject;
				tmp.transform.parent = GameObject.Find ("Bg").transform;
				tmp.SetActive (true);
				tmp.transform.localScale = new Vector3 (1, 1, 1);
				Vector3 pos = tmp.GetComponent<RectTransform> ().localPosition;
				pos.z = 0;
				tmp.GetComponent<RectTransform> ().localPosition = pos;
			}
		}
	}
}
