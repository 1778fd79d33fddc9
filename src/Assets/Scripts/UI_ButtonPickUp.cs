/*
 * Sells the one-time pick-up feature for gold. Ownership is the PlayerPrefs key PickUp: any stored
 * value other than the default false counts as owned, which lights the icon and shows the pick
 * button and label at Start. A click reads the balance from the TextMoney label. It then buys the
 * feature, spawns a notice under Bg that it is already owned, or spawns one that gold is short.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_ButtonPickUp : MonoBehaviour {

	public int needGold;
	public GameObject panelNoti;
	public GameObject panelNotiPickUp;
	public Image pickIcon;

	public GameObject btPick;
	public GameObject labelPick;

	// Use this for initialization
	void Start () {
		Button btnClick = gameObject.GetComponent<Button> ();
		btnClick.onClick.RemoveAllListeners ();
		btnClick.onClick.AddListener (() => {
			clickPickUp();
		});

		string check = PlayerPrefs.GetString ("PickUp", "false");
		if (!check.Equals ("false")) {
			pickIcon.color = Color.white;
			labelPick.SetActive (true);
			btPick.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void clickPickUp(){
		Text textGold = GameObject.Find ("TextMoney").GetComponent<Text> ();
		// The balance comes from the label text, so it must hold a plain integer or int.Parse
		// throws.
		int money = int.Parse (textGold.text);
		if (money >= needGold) {
			string check = PlayerPrefs.GetString ("PickUp", "false");
			if (check.Equals ("false")) {
				check = "true";
				PlayerPrefs.SetString ("PickUp", Encryption.Encrypt(check));
				PlayerPrefs.Save ();
				// For example 1200 gold with needGold 500 leaves 700, which goes to the label and
				// is saved encrypted under GM.
				money -= needGold;
				textGold.text = money + string.Empty;
				PlayerPrefs.SetString ("GM", Encryption.Encrypt (textGold.text));

			}else{
				GameObject tmp = Instantiate (panelNotiPickUp) as GameObject;
				tmp.transform.parent = GameObject.Find ("Bg").transform;
				tmp.SetActive (true);
				tmp.transform.localScale = new Vector3 (1, 1, 1);
				Vector3 pos = tmp.GetComponent<RectTransform> ().localPosition;
				pos.z = 0;
				tmp.GetComponent<RectTransform> ().localPosition = pos;
			}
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
