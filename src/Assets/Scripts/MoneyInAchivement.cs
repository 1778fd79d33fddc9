using UnityEngine;
using UnityEngine.UI;

public class MoneyInAchivement : MonoBehaviour {

	// Show the gold when the achievements panel opens
	void Start () {
		gameObject.GetComponent<Text> ().text = getGold () + string.Empty;
	}

	/* @method - receiveGold
	 * Adds an achievement's reward to the gold, stores it and shows the total
	 * */
	public void receiveGold (int gold) {
		int money = getGold () + gold;
		PlayerPrefs.SetString ("GM", Encryption.Encrypt (money + string.Empty));
		PlayerPrefs.Save ();
		gameObject.GetComponent<Text> ().text = money + string.Empty;
	}

	private int getGold () {
		string money = PlayerPrefs.GetString ("GM", "0");
		if (!money.Equals ("0")) {
			money = Encryption.Decrypt (money);
		}
		return int.Parse (money);
	}
}
