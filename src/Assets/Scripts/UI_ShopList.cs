using UnityEngine;
using UnityEngine.UI;

public class UI_ShopList : MonoBehaviour {
	/* @var parent - the upgrade shop hidden while the gold shop is open */
	public GameObject parent;

	/* @method - Back
	 * Closes the gold shop: the upgrade shop comes back with the gold as stored now
	 * */
	public void Back () {
		parent.SetActive (true);
		string money = PlayerPrefs.GetString ("GM", "0");
		if (!money.Equals ("0")) {
			money = Encryption.Decrypt (money);
		}
		GameObject.Find ("TextMoney").GetComponent<Text> ().text = money;
		Destroy (transform.parent.gameObject);
	}
}
