/*
 * A coin dropped in the main game flies to the gold counter "TextMoneyMainGame", either as soon as
 * it is enabled when auto pick-up is stored or after it is clicked. On arrival it adds its gold to
 * that counter and to the extra shop's text, saves the new total encrypted in "GM", plays sound 1
 * and hides itself.
 */
using UnityEngine;

public class ITM_DropMoney : MonoBehaviour {
	public Vector3 currentPos;
	public int gold;
	bool isMove;
	float distCovered;

	void OnEnable(){
		string pickUp = PlayerPrefs.GetString ("PickUp", "false");
		// Any stored "PickUp" value other than "false" starts the flight at once; distCovered is
		// reset so a reused coin starts again from currentPos.
		isMove = !pickUp.Equals("false");
		distCovered = 0f;
	}

	void OnMouseDown(){
		isMove = true;
	}

	// Update is called once per frame
	void Update () {
		if(isMove && Time.timeScale > 0)
		{
			GameObject textMoney = GameObject.Find("TextMoneyMainGame");
			// The coin is placed along the line from currentPos, not from where it is now, at a
			// distance growing 15 units per second (7.5 units after 0.5 s); with timeScale 0 it
			// waits.
			distCovered = distCovered + Time.deltaTime * 15;
			gameObject.transform.position = Vector3.MoveTowards(currentPos, textMoney.transform.position, distCovered);
			if(gameObject.transform.position == textMoney.transform.position)
			{
				// The total is taken from the counter's text, not from "GM", and that text is what
				// gets saved.
				int money = int.Parse(textMoney.GetComponent<TextMesh>().text) + gold;
				textMoney.GetComponent<TextMesh>().text = money + string.Empty;
				MainGameGetData data = FindObjectOfType(typeof(MainGameGetData)) as MainGameGetData;
				data.textMoneyExtraShop.text = money + string.Empty;
				PlayerPrefs.SetString("GM", Encryption.Encrypt(money + string.Empty));
				PlayerPrefs.Save();
				GameObject.Find("Sound").GetComponent<SoundGame>().playSound(1);
				gameObject.SetActive(false);
			}
		}
	}
}
